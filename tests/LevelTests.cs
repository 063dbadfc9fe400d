/*
 * Solves levels with the commands that a player's input turns into: taps, touches, drags, direct
 * calls to a level's handlers, sensor readings and waits. Each test starts from Play.AtLevel,
 * applies its moves, and then checks the saved level, the lives and the HUD. At turns each @name
 * into the object's current position just before its move runs, so moves follow objects the level
 * has placed itself. SolvedThenTheNextTapLoads holds the checks every solved level shares: the
 * answer text, the next level unlocked and the clock stopped, then one tap loading the next level
 * with more time on the clock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The levels of each level class, solved with the input a person gives, run to their next level.</summary>
public class LevelTests
{
    /// <summary>
    /// Each row names a level, the level its solution unlocks, and the moves that solve it, in
    /// order.
    /// </summary>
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
    // 42 swipe frames lift the ice 210, a multiple of its 15-a-frame fall: it passes its start on the way down.
    [InlineData(89, 90, "touch level/1 400 800 600 800", "fingers 0 210 42", "lift", "frames 30")]
    [InlineData(97, 98, "accel 0 3 0", "seconds 0.6")]
    [InlineData(118, 119, "call GameplaySix.Level123FillBlank COFFEE", "call GameplaySix.Level123RightAns")]
    [InlineData(111, 112, "call GameplaySix.OnRightFingerDown", "drag level/1 0 250 5", "seconds 1.1")]
    [InlineData(134, 135, "call Gameplayseven.Level137FillBlank DIABETES", "call Gameplayseven.Level137RightAns")]
    [InlineData(133, 134, "call Gameplayseven.Level133AntTapped SmallAnt", "call Gameplayseven.Level133AntTapped SmallAnt",
        "call Gameplayseven.Level133AntTapped BigAnt", "call Gameplayseven.Level133AntTapped BigAnt", "call Gameplayseven.Level133AntTapped BigAnt",
        "call Gameplayseven.Level133AntTapped BigAnt", "call Gameplayseven.Level133AntTapped BigAnt")]
    [InlineData(127, 128, "orientation FaceDown", "seconds 1.3")]
    [InlineData(105, 106, "call GameplayFive.OnLevel98AccPointerDown", "seconds 3")]
    [InlineData(108, 109, "orientation PortraitUpsideDown", "call GameplayFive.OnLevel98AccPointerDown", "seconds 3")]
    [InlineData(17, 18, "call Gameplay.Level17AsecndingOrder -25 + Gameplay.Level17AsecndingGo Minus25",
        "call Gameplay.Level17AsecndingOrder -20 + Gameplay.Level17AsecndingGo Minus20", "call Gameplay.Level17AsecndingOrder -13 + Gameplay.Level17AsecndingGo Minus13",
        "call Gameplay.Level17AsecndingOrder 2 + Gameplay.Level17AsecndingGo Two", "call Gameplay.Level17AsecndingOrder 8 + Gameplay.Level17AsecndingGo Eight",
        "call Gameplay.Level17AsecndingOrder 19 + Gameplay.Level17AsecndingGo Nineteen")]
    // Drags: the piece is pressed, moved onto its target and dropped there.
    [InlineData(30, 31, "press @Level26DragStartObj", "move @Level26DragEndObj", "call Gameplay.Level26OnDrag", "release @Level26DragEndObj", "seconds 1.3")]
    [InlineData(51, 52, "press @Level59DragObj", "move @Level59EndObj", "call Gameplaythree.Level59OnDrag", "release @Level59EndObj", "seconds 1.3")]
    [InlineData(109, 110, "press @Level96DragStart", "move @Level96DragEnd", "call GameplayFive.Level96DragObj", "release @Level96DragEnd", "seconds 1.3")]
    [InlineData(122, 123, "press @Level118DragStartObj", "move @LevelDragEndObj", "call GameplaySix.Level118DragArrow", "release @LevelDragEndObj")]
    // 128 and 144: a tap while the answer is pending is not a second drop.
    [InlineData(128, 129, "press @LevelDragObjStart", "move @LevelDragObjEnd", "call Gameplayseven.LevelDragObj", "release @LevelDragObjEnd", "click 5 5", "seconds 1.3")]
    [InlineData(144, 145, "press @LevelDragObjStart", "move @LevelDragObjEnd", "call Gameplayseven.LevelDragObj", "release @LevelDragObjEnd", "click 5 5", "seconds 2.1")]
    [InlineData(131, 132, "press @LevelDragObjStart", "move @LevelDragObjEnd", "call Gameplayseven.LevelDragObj", "release @LevelDragObjEnd")]
    public void RightAnswerShowsItsTextAndTheNextTapLoadsTheNextLevel(int level, int next, params string[] moves)
    {
        Play play = Play.AtLevel(level);
        // AtLevel saves the level before loading, so the game starts at exactly that level.
        Assert.Equal(level, Play.Pref("UnLockLevelNo"));
        // Each move's placeholders are resolved only after the moves before it have run, so a drag
        // aims at where its target is at that moment.
        foreach (string move in moves) play.Do(At(move));
        SolvedThenTheNextTapLoads(play, level, next);
    }

    /// <summary>A move with each @OBJECT replaced by where the object stands now.</summary>
    static string At(string move)
    {
        // Each @ followed by a word becomes that object's x and y. For example, press
        // @Level26DragStartObj becomes press followed by two numbers.
        return Regex.Replace(move, @"@(\w+)", m =>
        {
            Vector3 at = Session.Resolve(m.Groups[1].Value).transform.position;
            return Format("{0} {1}", at.x, at.y);
        });
    }

    static void SolvedThenTheNextTapLoads(Play play, int level, int next)
    {
        // A solved level keeps its question text and shows the answer panel reading Level and the
        // number. The next level is already saved as reached before any tap.
        Assert.Equal(level + " of 165", play.Hud.iqQuestionText.text);
        Assert.Equal("Level " + level, play.Answer);
        Assert.True(play.Hud.RightAnRef.activeSelf);
        Assert.Equal(next, Play.Pref("UnLockLevelNo"));
        // The clock stays stopped while the answer shows.
        Assert.False(play.Hud.isIQpause);

        float before = play.Hud.CounterTime;
        // The tap on the answer loads the next level and starts its clock.
        play.Do("click 5 5");
        Assert.Equal(next.ToString(), play.Level);
        Assert.Equal(next + " of 165", play.Hud.iqQuestionText.text);
        Assert.True(play.Hud.isIQpause);
        // The next level adds five minutes to CounterTime, and the range allows a tenth of a
        // second for the frame. Level 1 is left out of this check.
        if (level != 1) Assert.InRange(play.Hud.CounterTime - before, 299.9f, 300f);
        Assert.DoesNotContain("Exception:", play.Log);
    }

    [Fact]
    public void ScratchCardIsSolvedOnlyOnceScratchedAllOver()
    {
        // One press and release at the centre doesn't scratch enough of the card, so the level
        // stays unsolved.
        Play play = Play.AtLevel(67);
        play.Do("press 540 960", "call GameplayFour.lv71Drag", "release 540 960");
        Assert.Equal(67, Play.Pref("UnLockLevelNo"));

        List<string> strokes = new List<string>();
        // The strokes sweep a grid with points 200 apart over 2048 by 1536 and scale it onto the
        // 1080 by 1920 screen. That gives 12 columns by 9 rows, 108 moves, each followed by a drag
        // call. The last column and row are clamped to 2047 and 1535 so they land just inside the
        // edge, at about x 1079.5 and y 1918.75.
        for (int x = 0; x <= 2200; x += 200)
            for (int y = 0; y <= 1600; y += 200)
                strokes.AddRange(new[] { Format("move {0} {1}", System.Math.Min(x, 2047) * 1080f / 2048f, System.Math.Min(y, 1535) * 1920f / 1536f), "call GameplayFour.lv71Drag" });
        play.Do(strokes.ToArray());
        SolvedThenTheNextTapLoads(play, 67, 68);
    }

    static string Format(string format, float a, float b)
    {
        // Invariant formatting keeps the decimal point a dot whatever the machine's culture.
        return string.Format(CultureInfo.InvariantCulture, format, a, b);
    }

    /// <summary>
    /// These levels end a stage. Solving one saves the next level, but the next tap shows the
    /// interstitial and the complete panel with rate-us instead of loading that level.
    /// </summary>
    [Theory]
    [InlineData(12, 13, "call Gameplay.Level9AlarmTap", "call Gameplay.Level9AlarmTap", "call Gameplay.Level9AlarmTap", "call Gameplay.Level9AlarmTap")]
    [InlineData(60, 61, "charging on", "seconds 8.1")]
    [InlineData(80, 81, "call GameplayFour.Level67PlusAlphabet", "call GameplayFour.Level67PlusAlphabet", "call GameplayFour.Level67PlusAlphabet",
        "call GameplayFour.Level67PlusAlphabet", "call GameplayFour.Level67PlusAlphabet", "call GameplayFour.Leve70RightAnswer")]
    [InlineData(130, 131, "call Gameplayseven.Level1126TapHand LeftHand", "call Gameplayseven.Level1126TapHand RightHand")]
    [InlineData(106, 107, "call GameplayFive.OnLevel98AccPointerDown", "seconds 3")]
    [InlineData(120, 121, "drag level/1/0 0 1920 5", "call GameplaySix.Level110RightAns", "seconds 3")]
    [InlineData(140, 141, "drag scrollRect -1000 0 5", "seconds 3.1")]
    public void StageEndShowsTheCompletePanelAndRateUs(int level, int next, params string[] moves)
    {
        Play play = Play.AtLevel(level);
        Assert.Equal(level, Play.Pref("UnLockLevelNo"));
        play.Do(moves);
        Assert.Equal(next, Play.Pref("UnLockLevelNo"));
        // The tap hides the HUD and unloads the level, so Level reads null.
        Assert.Contains("[appodeal] interstitial shown", play.Do("click 5 5"));
        Assert.True(play.Hud.LevelCompleteref.activeSelf);
        Assert.True(play.Hud.rateUsPanel.activeSelf);
        Assert.False(play.Hud.gameObject.activeSelf);
        Assert.Null(play.Level);

        // Play on the complete panel then loads the next level.
        play.Do("call IngameHudHandling.OnLevelComplateplay");
        Assert.Equal(next.ToString(), play.Level);
        Assert.DoesNotContain("Exception:", play.Log);
    }

    /// <summary>
    /// The second value is the lives left: 4 where the input counts as a wrong answer and 5 where
    /// the level ignores it. No row solves its level.
    /// </summary>
    [Theory]
    [InlineData(12, 4, "call Gameplay.Level9AlarmTap", "seconds 2.1")]
    [InlineData(16, 4, "touch level/1 400 800 600 800", "twist 90 5", "lift")]
    [InlineData(89, 4, "touch level/1 400 800 600 800", "fingers 0 300 3", "lift", "frames 10")]
    [InlineData(17, 4, "call Gameplay.Level17AsecndingOrder 8 + Gameplay.Level17AsecndingGo Eight")]
    [InlineData(30, 5, "click 5 5", "frames 60")]
    [InlineData(51, 5, "click 5 5", "frames 60")]
    [InlineData(131, 5, "click 5 5")]
    [InlineData(140, 5, "seconds 3.1")]
    [InlineData(120, 4, "call GameplaySix.Level110RightAns")]
    [InlineData(100, 4, "press 900 100", "call GameplaySix.Level113DragObj Ball", "release 900 100", "click 5 5", "click 5 5")]
    // A control the code has switched off takes no second press.
    [InlineData(130, 5, "call Gameplayseven.Level1126TapHand LeftHand", "call Gameplayseven.Level1126TapHand LeftHand")]
    [InlineData(101, 5, "call GameplaySix.Level113DragObj B1", "call GameplaySix.Level113DragObj B1", "call GameplaySix.Level113DragObj B1")]
    [InlineData(135, 5, "call Gameplayseven.LevelBtnTapDown 1", "call Gameplayseven.LevelBtnTapDown 1", "call Gameplayseven.LevelBtnTapDown 1")]
    [InlineData(119, 5, "press @LevelDragObjEnd", "call Gameplayseven.Leleve133DragObj Apple", "release @LevelDragObjEnd",
        "press @LevelDragObjEnd", "call Gameplayseven.Leleve133DragObj Apple", "release @LevelDragObjEnd")]
    public void InputThatDoesNotSolveTheLevelCostsALifeOnlyWhereItsCodeSays(int level, int lives, params string[] moves)
    {
        Play play = Play.AtLevel(level);
        foreach (string move in moves) play.Do(At(move));
        Assert.Equal(level, Play.Pref("UnLockLevelNo"));
        Assert.Equal(lives, Play.Pref("LifeValue"));
    }

    [Fact]
    public void GreenLightIsShownAtRandomAndATapWhileItIsLitSolves()
    {
        // The green light comes on at random, so the test steps 10 frames at a time, up to 3600,
        // until the light reports shown, and then taps.
        Play play = Play.AtLevel(10);
        for (int frames = 0; frames < 3600 && !play.Do("where level/2/2").Contains(", shown"); frames += 10) play.Do("frames 10");
        play.Do("call Gameplay.Level21QuickTap");
        SolvedThenTheNextTapLoads(play, 10, 11);
    }

    [Fact]
    public void DaySliderIsSetBeforeTheFirstCheckAndOnlyTodaysWindowSolves()
    {
        // Each weekday's window on the slider, Sunday first; a drag across the screen's width moves it from 0 to 1.
        float[] days = { -0.1f, 0.18f, 0.35f, 0.52f, 0.686f, 0.857f, 1.1f };
        // DayOfWeek counts Sunday as 0, which matches the order of the array.
        int today = (int)DateTime.Now.DayOfWeek;
        // Any other day's window serves as the wrong choice: Saturday's, or Friday's when today is
        // Saturday, clamped into the slider's range of 0 to 1.
        float other = Math.Clamp(days[today == 6 ? 5 : 6], 0f, 1f);
        Play play = Play.AtLevel(141);
        // A drag across the full width moves the slider by 1, so this drag sets it to the other
        // day's value. Checking there costs a life and solves nothing.
        play.Do(Format("drag level/3 {0} {1}", other * Screen.width, 0), "call Gameplayseven.Level145RightDay");
        Assert.Equal(4, Play.Pref("LifeValue"));
        Assert.Equal(141, Play.Pref("UnLockLevelNo"));

        // The second drag moves the slider by the difference, so it lands on today's window. On a
        // Monday the other value is 1, and a drag of (0.18 - 1) times the width brings the slider
        // to 0.18.
        play.Do(Format("drag level/3 {0} {1}", (days[today] - other) * Screen.width, 0), "call Gameplayseven.Level145RightDay");
        Assert.Equal("Level 141", play.Answer);
        Assert.Equal(142, Play.Pref("UnLockLevelNo"));
    }

    [Fact]
    public void SwipeUpDoesNotSolve53AndLevel54NeedsTwo()
    {
        Play play = Play.AtLevel(53);
        // Level 53 is solved by a downward swipe, so an upward swipe leaves it unsolved.
        play.Do("touch level/1 400 800 600 800", "fingers 0 300 5", "lift");
        Assert.Equal(53, Play.Pref("UnLockLevelNo"));

        play = Play.AtLevel(54);
        // Level 54 needs the upward swipe twice: after the first it is still unsolved, and the
        // second unlocks 55.
        play.Do("touch level/1 400 800 600 800", "fingers 0 300 5", "lift");
        Assert.Equal(54, Play.Pref("UnLockLevelNo"));
        play.Do("touch level/1 400 800 600 800", "fingers 0 300 5", "lift");
        Assert.Equal(55, Play.Pref("UnLockLevelNo"));
    }

    [Fact]
    public void CompassTurnBackThroughNorthCountsAgainstAndOnlyMoreThan360Solves()
    {
        Play play = Play.AtLevel(110);
        // These headings first cross north clockwise, which counts against the turn. The
        // counter-clockwise steps that follow don't yet make up a full circle.
        play.Do("heading 300", "heading 20", "heading 290", "heading 200", "heading 110", "heading 20");
        Assert.Equal(110, Play.Pref("UnLockLevelNo"));
        // One more step to 350 takes the turn past a full circle and solves the level.
        play.Do("heading 350");
        SolvedThenTheNextTapLoads(play, 110, 111);
    }

    [Fact]
    public void IceNotLiftedHighEnoughFallsBackAsAWrongAnswer()
    {
        Play play = Play.AtLevel(89);
        // The ice's starting position is read before the swipe so it can be compared after the
        // fall.
        Vector3 start = Session.Resolve("iceRef").transform.position;
        // 4 swipe frames lift it 20, not a multiple of its 15-a-frame fall.
        play.Do("touch level/1 400 800 600 800", "fingers 0 300 4", "lift", "frames 10");
        Assert.Equal(4, Play.Pref("LifeValue"));
        Assert.Equal(89, Play.Pref("UnLockLevelNo"));
        // A lift short of the mark costs a life, and the ice settles exactly at its start.
        Assert.Equal(start, Session.Resolve("iceRef").transform.position);
    }

    [Fact]
    public void WrongDigitCostsALifeAndGivesTheBackButtonBack()
    {
        Play play = Play.AtLevel(7);
        // A wrong digit switches off the back button's Button at once while the wrong answer is
        // handled.
        Assert.Contains("its Button is off", play.Do("call Gameplay.Level13RightText 3", "where BackButton"));
        // Within 0.6 seconds the life is taken and the back button works again.
        play.Do("seconds 0.6");
        Assert.Equal(4, Play.Pref("LifeValue"));
        Assert.DoesNotContain("its Button is off", play.Do("where BackButton"));
    }
}
