using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>Job 2: the levels of each level class, solved with the input a person gives, run to their next level.</summary>
public class LevelTests
{
    [Theory]
    [InlineData(8, 9, "call Gameplay.Level5FillBlank HUMAN", "call Gameplay.Level5FillBlank BEING", "call Gameplay.Level5RightAns")]
    [InlineData(1, 2, "accel 0 3 0")]
    [InlineData(16, 17, "touch level/1 400 800 600 800", "twist -90 9", "lift")]
    [InlineData(61, 62, "call Gameplaythree.Level56FillBlank M", "call Gameplaythree.Level56FillBlank AP", "call Gameplaythree.Level56RightAns")]
    [InlineData(53, 54, "touch level/1 400 800 600 800", "fingers 0 -300 5", "lift")]
    [InlineData(52, 53, "heading 290", "heading 200", "heading 110", "heading 20", "heading 290", "heading 200", "heading 110", "heading 20",
        "heading 350", "seconds 3.1")]
    [InlineData(73, 74, "call GameplayFour.Level83TapObj Sun", "call GameplayFour.Level83TapObj Moon", "call GameplayFour.Level83TapObj Star",
        "call GameplayFour.Level83RightAns")]
    [InlineData(88, 89, "call GameplayFive.Level93FillBlank R", "call GameplayFive.Level93RightAns")]
    [InlineData(89, 90, "touch level/1 400 800 600 800", "fingers 0 200 40", "lift", "frames 30")]
    [InlineData(97, 98, "accel 0 3 0", "seconds 0.6")]
    [InlineData(118, 119, "call GameplaySix.Level123FillBlank COFFEE", "call GameplaySix.Level123RightAns")]
    [InlineData(111, 112, "call GameplaySix.OnRightFingerDown", "drag level/1 0 250 5", "seconds 1.1")]
    [InlineData(134, 135, "call Gameplayseven.Level137FillBlank DIABETES", "call Gameplayseven.Level137RightAns")]
    [InlineData(133, 134, "call Gameplayseven.Level133AntTapped SmallAnt", "call Gameplayseven.Level133AntTapped SmallAnt",
        "call Gameplayseven.Level133AntTapped BigAnt", "call Gameplayseven.Level133AntTapped BigAnt", "call Gameplayseven.Level133AntTapped BigAnt",
        "call Gameplayseven.Level133AntTapped BigAnt", "call Gameplayseven.Level133AntTapped BigAnt")]
    [InlineData(127, 128, "orientation FaceDown", "seconds 1.3")]
    public void RightAnswerShowsItsTextAndTheNextTapLoadsTheNextLevel(int level, int next, params string[] moves)
    {
        Play play = Play.AtLevel(level);
        play.Do(moves);
        SolvedThenTheNextTapLoads(play, level, next);
    }

    static void SolvedThenTheNextTapLoads(Play play, int level, int next)
    {
        Assert.Equal(level + " of 165", play.Hud.iqQuestionText.text);
        Assert.Equal("Level " + level, play.Answer);
        Assert.True(play.Hud.RightAnRef.activeSelf);
        Assert.Equal(next, Play.Pref("UnLockLevelNo"));
        Assert.False(play.Hud.isIQpause);

        float before = play.Hud.CounterTime;
        play.Do("click 5 5");
        Assert.Equal(next.ToString(), play.Level);
        Assert.Equal(next + " of 165", play.Hud.iqQuestionText.text);
        Assert.True(play.Hud.isIQpause);
        if (level != 1) Assert.InRange(play.Hud.CounterTime - before, 299.9f, 300f);
        Assert.DoesNotContain("Exception:", play.Log);
    }

    [Theory]
    [InlineData(30, 31, "Gameplay.Level26OnDrag Level26DragStartObj Level26DragEndObj")]
    [InlineData(51, 52, "Gameplaythree.Level59OnDrag Level59DragObj Level59EndObj")]
    public void DragPuzzleIsSolvedOnlyWithThePieceDroppedOnItsTarget(int level, int next, string drag)
    {
        Play play = Play.AtLevel(level);
        play.Do("click 5 5", "frames 60");
        Assert.Equal(level, Play.Pref("UnLockLevelNo"));

        string[] w = drag.Split(' ');
        Vector3 from = Session.Resolve(w[1]).transform.position;
        Vector3 to = Session.Resolve(w[2]).transform.position;
        play.Do(Format("press {0} {1}", from.x, from.y), Format("move {0} {1}", to.x, to.y), "call " + w[0], Format("release {0} {1}", to.x, to.y), "frames 60");
        SolvedThenTheNextTapLoads(play, level, next);
    }

    [Fact]
    public void ScratchCardIsSolvedOnlyOnceScratchedAllOver()
    {
        Play play = Play.AtLevel(67);
        play.Do("press 540 960", "call GameplayFour.lv71Drag", "release 540 960");
        Assert.Equal(67, Play.Pref("UnLockLevelNo"));

        List<string> strokes = new List<string>();
        for (int x = 0; x <= 2200; x += 200)
            for (int y = 0; y <= 1600; y += 200)
                strokes.AddRange(new[] { Format("move {0} {1}", System.Math.Min(x, 2047) * 1080f / 2048f, System.Math.Min(y, 1535) * 1920f / 1536f), "call GameplayFour.lv71Drag" });
        play.Do(strokes.ToArray());
        SolvedThenTheNextTapLoads(play, 67, 68);
    }

    static string Format(string format, float a, float b)
    {
        return string.Format(CultureInfo.InvariantCulture, format, a, b);
    }

    [Theory]
    [InlineData(12, 13, "call Gameplay.Level9AlarmTap", "call Gameplay.Level9AlarmTap", "call Gameplay.Level9AlarmTap", "call Gameplay.Level9AlarmTap")]
    [InlineData(60, 61, "charging on", "seconds 8.1")]
    [InlineData(80, 81, "call GameplayFour.Level67PlusAlphabet", "call GameplayFour.Level67PlusAlphabet", "call GameplayFour.Level67PlusAlphabet",
        "call GameplayFour.Level67PlusAlphabet", "call GameplayFour.Level67PlusAlphabet", "call GameplayFour.Leve70RightAnswer")]
    [InlineData(130, 131, "call Gameplayseven.Level1126TapHand LeftHand", "call Gameplayseven.Level1126TapHand RightHand")]
    public void StageEndShowsTheCompletePanelAndRateUs(int level, int next, params string[] moves)
    {
        Play play = Play.AtLevel(level);
        play.Do(moves);
        Assert.Equal(next, Play.Pref("UnLockLevelNo"));
        Assert.Contains("[appodeal] interstitial shown", play.Do("click 5 5"));
        Assert.True(play.Hud.LevelCompleteref.activeSelf);
        Assert.True(play.Hud.rateUsPanel.activeSelf);
        Assert.False(play.Hud.gameObject.activeSelf);
        Assert.Null(play.Level);

        play.Do("call IngameHudHandling.OnLevelComplateplay");
        Assert.Equal(next.ToString(), play.Level);
        Assert.DoesNotContain("Exception:", play.Log);
    }

    [Fact]
    public void AlarmTapsTooSlowCostALife()
    {
        Play play = Play.AtLevel(12);
        play.Do("call Gameplay.Level9AlarmTap", "seconds 2.1");
        Assert.Equal(4, Play.Pref("LifeValue"));
        Assert.Equal(12, Play.Pref("UnLockLevelNo"));
    }

    [Fact]
    public void TwistReleasedAtAnotherAngleCostsALife()
    {
        Play play = Play.AtLevel(16);
        play.Do("touch level/1 400 800 600 800", "twist 90 5", "lift");
        Assert.Equal(4, Play.Pref("LifeValue"));
        Assert.Equal(16, Play.Pref("UnLockLevelNo"));
    }

    [Fact]
    public void SwipeUpDoesNotSolve53AndLevel54NeedsTwo()
    {
        Play play = Play.AtLevel(53);
        play.Do("touch level/1 400 800 600 800", "fingers 0 300 5", "lift");
        Assert.Equal(53, Play.Pref("UnLockLevelNo"));

        play = Play.AtLevel(54);
        play.Do("touch level/1 400 800 600 800", "fingers 0 300 5", "lift");
        Assert.Equal(54, Play.Pref("UnLockLevelNo"));
        play.Do("touch level/1 400 800 600 800", "fingers 0 300 5", "lift");
        Assert.Equal(55, Play.Pref("UnLockLevelNo"));
    }

    [Fact]
    public void CompassTurnBackThroughNorthCountsAgainstAndOnlyMoreThan360Solves()
    {
        Play play = Play.AtLevel(110);
        play.Do("heading 300", "heading 20", "heading 290", "heading 200", "heading 110", "heading 20");
        Assert.Equal(110, Play.Pref("UnLockLevelNo"));
        play.Do("heading 350");
        SolvedThenTheNextTapLoads(play, 110, 111);
    }

    [Fact]
    public void IceNotLiftedHighEnoughFallsBackAsAWrongAnswer()
    {
        Play play = Play.AtLevel(89);
        play.Do("touch level/1 400 800 600 800", "fingers 0 300 3", "lift", "frames 10");
        Assert.Equal(4, Play.Pref("LifeValue"));
        Assert.Equal(89, Play.Pref("UnLockLevelNo"));
    }
}
