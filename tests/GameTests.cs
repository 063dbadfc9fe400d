/*
 * Drives the game through Play, which sends commands to a session with its own preferences file,
 * and checks the rules of play by reading PlayerPrefs and the HUD's panels and texts after each
 * command. Lives are kept in LifeValue, hint points in CurrentCheat, the reached level in
 * UnLockLevelNo and the time left in IqTimer. Each test sets these before loading GamePlay,
 * because the scene reads them as it loads. Restart quits and starts again on the same files,
 * which is how a test checks what outlasts a run. Tests run one at a time because they share
 * static state such as PlayerPrefs and Host.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Start, wrong answers and lives, the countdown, replays, hints, pause, settings, rating points and the reminder, and the rules they rest on.</summary>
public class GameTests
{
    [Fact]
    public void StartOpensTheMenuThenThePlaySceneAndKeepsProgress()
    {
        Play play = new Play();
        // A fresh run opens in the menu with five lives and one UnlockedCheats entry per level,
        // 165 of them, separated by commas.
        Assert.Equal("MainMenu", Host.SceneName);
        Assert.Equal(5, Play.Pref("LifeValue"));
        Assert.Equal(165, PlayerPrefs.GetString("UnlockedCheats").Split(',').Length);
        Assert.Contains("fb login shown, like shown", play.Do("state"));

        // Loading GamePlay with no saved level starts at level 1 and builds the StartUp object.
        play.Do("load GamePlay");
        Assert.True(Play.Exists("StartUp"));
        Assert.Equal("1", play.Level);
        Assert.Equal("1 of 165", play.Hud.iqQuestionText.text);
        Assert.DoesNotContain("Exception:", play.Log);

        // Values written before Restart are read by the next run, so the game resumes at level 9
        // with a full clock that is running.
        PlayerPrefs.SetInt("UnLockLevelNo", 9);
        PlayerPrefs.SetFloat("IqTimer", 300f);
        play.Restart();
        Assert.Contains("level 9 \"9 of 165\", lives \"5\" | timer 05.00 running", play.Do("load GamePlay"));
    }

    [Fact]
    public void FirstRunPrefsAreWrittenOnceOnly()
    {
        Play play = new Play();
        // InstallTime and LifeValue are written only when they are missing, so a restart keeps the
        // first install time and the lowered life count.
        string installed = PlayerPrefs.GetString("InstallTime");
        PlayerPrefs.SetInt("LifeValue", 2);
        play.Restart();
        Assert.Equal(installed, PlayerPrefs.GetString("InstallTime"));
        Assert.Equal(2, Play.Pref("LifeValue"));
    }

    [Fact]
    public void WrongAnswerCostsALifeAndTenSecondsUntilTheGameIsLost()
    {
        Play play = Play.AtLevel(24);
        // A tap on empty space counts as a wrong answer.
        play.Do("call IngameHudHandling.OnAnywereClick");
        Assert.Equal(4, Play.Pref("LifeValue"));
        // The clock loses ten seconds, from 300 to 290. The time already run since loading takes
        // it a little under that, and because the seconds are truncated the display reads 49.
        Assert.Equal("04.49", play.Hud.timerTextRef.text);
        // The flash is printed within the first half second and not again in the next 0.6 seconds.
        Assert.Contains("wrong-answer flash", play.Do("seconds 0.5"));
        Assert.DoesNotContain("wrong-answer flash", play.Do("seconds 0.6"));

        // Three more wrong answers take the lives from 4 to 1. The fourth takes the last life and
        // shows the out-of-lives flash instead of the usual one.
        play.Do("call IngameHudHandling.OnAnywereClick", "call IngameHudHandling.OnAnywereClick", "call IngameHudHandling.OnAnywereClick");
        Assert.Contains("out-of-lives flash", play.Do("call IngameHudHandling.OnAnywereClick"));
        Assert.Equal(0, Play.Pref("LifeValue"));
        // About a second later the interstitial plays, the failed panel opens and the LevelFail
        // object is built.
        Assert.Contains("[appodeal] interstitial shown", play.Do("seconds 1.1"));
        Assert.True(play.Hud.Levelfailed.activeSelf);
        Assert.True(Play.Exists("LevelFail"));
    }

    /// <summary>
    /// Level 22 ignores the tap and keeps all 5 lives, while levels 150 and 62 each lose one.
    /// </summary>
    [Theory]
    [InlineData(22, 5)]
    [InlineData(150, 4)]
    [InlineData(62, 4)]
    public void TapOnEmptySpaceCostsALifeExceptOnTheWrongLevelsWhicheverClassTheLevelCarries(int level, int livesLeft)
    {
        Play play = Play.AtLevel(level);
        play.Do("call IngameHudHandling.OnAnywereClick");
        Assert.Equal(livesLeft, Play.Pref("LifeValue"));
        Assert.DoesNotContain("Exception:", play.Log);
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsThenFails()
    {
        Play play = new Play();
        PlayerPrefs.SetInt("UnLockLevelNo", 2);
        // The display splits the time into minutes and whole seconds: 125.5 is 2 minutes and 5.5
        // seconds, shown as 02.05 with the fraction dropped.
        PlayerPrefs.SetFloat("IqTimer", 125.5f);
        play.Do("load GamePlay");
        Assert.Equal("02.05", play.Hud.timerTextRef.text);

        // With one second left the clock runs out during the next second. The flunk panel shows
        // and the clock stops, and a second later the flunk panel gives way to the failed panel.
        PlayerPrefs.SetFloat("IqTimer", 1f);
        play.Do("load GamePlay", "seconds 1");
        Assert.True(play.Hud.flunkPanel.activeSelf);
        Assert.False(play.Hud.isIQpause);
        play.Do("seconds 1");
        Assert.False(play.Hud.flunkPanel.activeSelf);
        Assert.True(play.Hud.Levelfailed.activeSelf);
    }

    /// <summary>
    /// Levels are grouped in stages, and a replay goes back to the first level of the stage: 6
    /// returns to 1, 7 stays at 7 and 165 returns to 161.
    /// </summary>
    [Theory]
    [InlineData(6, 1)]
    [InlineData(7, 7)]
    [InlineData(165, 161)]
    public void ReplayGoesBackToTheStagesFirstLevel(int level, int first)
    {
        Play play = Play.AtLevel(level);
        PlayerPrefs.SetInt("LifeValue", 0);
        // A replay from the complete panel leaves the life count alone, here at 0.
        play.Do("call IngameHudHandling.OnLevelComplateplay");
        Assert.Equal(first, Play.Pref("UnLockLevelNo"));
        Assert.Equal(first.ToString(), play.Level);
        Assert.Equal(0, Play.Pref("LifeValue"));

        PlayerPrefs.SetInt("UnLockLevelNo", level);
        // A replay after a failure makes the same jump back and also refills the lives to 5.
        play.Do("call IngameHudHandling.OnLevelFailed");
        Assert.Equal(first, Play.Pref("UnLockLevelNo"));
        Assert.Equal(5, Play.Pref("LifeValue"));
    }

    [Fact]
    public void ContinuingCostsTwoPointsOrOpensTheCheatScreen()
    {
        Play play = Play.AtLevel(24);
        PlayerPrefs.SetInt("LifeValue", 0);
        // With no points saved, continuing can't be paid for, so the cheat screen opens instead.
        play.Do("call IngameHudHandling.OnCheatUse");
        Assert.True(play.Hud.CheatScreen.activeSelf);

        PlayerPrefs.SetInt("CurrentCheat", 3);
        // With 3 points, continuing takes 2 and leaves 1. It refills the lives to 5 and stays at
        // level 24 with the cheat screen closed.
        play.Do("call IngameHudHandling.OnCheatUse");
        Assert.Equal(1, Play.Pref("CurrentCheat"));
        Assert.Equal(5, Play.Pref("LifeValue"));
        Assert.Equal("24", play.Level);
        Assert.False(play.Hud.CheatScreen.activeSelf);
    }

    [Fact]
    public void HintIsBoughtOnceThenShownFree()
    {
        Play play = Play.AtLevel(24);
        PlayerPrefs.SetInt("CurrentCheat", 12);
        // Asking for a hint opens an offer priced at 5 points and stops the clock. isIQpause is
        // true while the clock runs.
        play.Do("call IngameHudHandling.OnCheatButton");
        Assert.True(play.Hud.CheateAskPanel.activeSelf);
        Assert.Equal("5", play.Hud.HintValueTextRef.text);
        Assert.False(play.Hud.isIQpause);

        // Buying takes 5 of the 12 points. It marks entry 23, the zero-based slot of level 24, as
        // bought, and the list keeps all 165 entries.
        play.Do("call IngameHudHandling.OnCheatYesButton");
        Assert.Equal(7, Play.Pref("CurrentCheat"));
        Assert.Equal("Level 24", play.Answer);
        Assert.Equal("1", PlayerPrefs.GetString("UnlockedCheats").Split(',')[23]);
        Assert.Equal(165, PlayerPrefs.GetString("UnlockedCheats").Split(',').Length);

        // A tap closes the answer and starts the clock again.
        play.Do("click 5 5");
        Assert.False(play.Hud.RightAnRef.activeSelf);
        Assert.True(play.Hud.isIQpause);

        // A hint already bought opens at once with no charge.
        play.Do("call IngameHudHandling.OnCheatButton");
        Assert.True(play.Hud.RightAnRef.activeSelf);
        Assert.Equal(7, Play.Pref("CurrentCheat"));
    }

    [Fact]
    public void HintShortOfPointsOpensThePurchasePanelAndNoResumes()
    {
        Play play = Play.AtLevel(24);
        // 4 points is one short of the price, so the purchase panel opens and nothing is taken.
        PlayerPrefs.SetInt("CurrentCheat", 4);
        play.Do("call IngameHudHandling.OnCheatButton", "call IngameHudHandling.OnCheatYesButton");
        Assert.True(play.Hud.SpecialIAPRef.activeSelf);
        Assert.Equal(4, Play.Pref("CurrentCheat"));
        play.Do("call IngameHudHandling.OnCheatNoButton");
        Assert.True(play.Hud.isIQpause);
    }

    [Fact]
    public void HintAnswersUseLevel31sFontAndLevel142sClock()
    {
        // Level 31 shows its answer in changeFont.
        Play play = Play.AtLevel(31);
        PlayerPrefs.SetInt("CurrentCheat", 10);
        play.Do("call IngameHudHandling.OnCheatButton", "call IngameHudHandling.OnCheatYesButton");
        Assert.Same(play.Hud.changeFont, play.Hud.RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().font);

        // Level 142's answer is the clock's own text, and the HUD's third child is hidden while it
        // shows.
        play = Play.AtLevel(142);
        PlayerPrefs.SetInt("CurrentCheat", 10);
        play.Do("call IngameHudHandling.OnCheatButton", "call IngameHudHandling.OnCheatYesButton");
        Assert.Equal(play.Hud.timerTextRef.text, play.Answer);
        Assert.False(play.Hud.transform.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void PauseStopsTheClockAndHomeReturnsToTheMenu()
    {
        Play play = Play.AtLevel(24);
        // The pause screen shows the time at the moment of pausing. Two paused seconds leave the
        // clock unchanged, and two seconds after resuming move it.
        play.Do("call IngameHudHandling.OnPauseButton");
        string shown = play.Hud.PauseScreenRef.transform.GetChild(4).GetChild(0).GetComponent<UnityEngine.UI.Text>().text;
        play.Do("seconds 2");
        Assert.Equal(shown, play.Hud.timerTextRef.text);
        play.Do("call IngameHudHandling.OnPlayButton", "seconds 2");
        Assert.NotEqual(shown, play.Hud.timerTextRef.text);

        // Home prints a menu frame and sets SplashScript.isMenu.
        Assert.Contains("[MainMenu frame", play.Do("call IngameHudHandling.OnHomeLevel"));
        Assert.True(SplashScript.isMenu);

        // At level 1, resuming from pause doesn't set isIQpause.
        play = Play.AtLevel(1);
        play.Do("call IngameHudHandling.OnPauseButton", "call IngameHudHandling.OnPlayButton");
        Assert.False(play.Hud.isIQpause);
    }

    [Fact]
    public void SettingsAreRestoredAtTheNextStart()
    {
        Play play = Play.AtLevel(24);
        // Music starts paused here. The music button's off argument sets it playing, and each
        // setting is saved when its button is pressed.
        Assert.Contains("music paused", play.Do("state"));
        Assert.Contains("music playing", play.Do("call IngameHudHandling.OnMusicButton off"));
        play.Do("call IngameHudHandling.OnSoundButton on", "call IngameHudHandling.OnVibrateButton on");
        Assert.Equal(1f, AudioListener.volume);
        // After a restart the saved volume and music state come back, and the settings toggle at
        // child 0/2 is on.
        play.Restart();
        Assert.Contains("volume 1, music playing", play.Do("load GamePlay"));
        Assert.True(play.Hud.SettingScreenRef.transform.GetChild(0).GetChild(2).GetComponent<UnityEngine.UI.Toggle>().isOn);

        // The opposite choices are restored the same way: volume 0 and music paused.
        play.Do("call IngameHudHandling.OnSoundButton off", "call IngameHudHandling.OnMusicButton on");
        play.Restart();
        Assert.Contains("volume 0, music paused", play.Do("load GamePlay"));
    }

    [Fact]
    public void RatingAndLikingGivePoints()
    {
        Play play = Play.AtLevel(24);
        Assert.True(play.Hud.likeUsButton.activeSelf);
        // The first rate-us tap opens the panel. Rating gives 20 points and sets RateUsOnce, and
        // after that the star button opens the store page directly.
        play.Do("call IngameHudHandling.OnStarRateUs");
        Assert.True(play.Hud.rateUsPanel.activeSelf);
        play.Do("call IngameHudHandling.OnRateUSButton", "call IngameHudHandling.OnRateUSButtonPressed");
        Assert.Equal(20, Play.Pref("CurrentCheat"));
        Assert.Equal(1, Play.Pref("RateUsOnce"));
        Assert.Contains("OpenURL: https://play.google.com/", play.Do("call IngameHudHandling.OnStarRateUs"));

        // The first like call opens the page. After the second call the points rise by 3 and the
        // button hides, and a restart keeps it hidden.
        Assert.Contains("OpenURL: https://www.facebook.com/", play.Do("call IngameHudHandling.LikeUsOnFB"));
        play.Do("call IngameHudHandling.LikeUsOnFB");
        Assert.Equal(23, Play.Pref("CurrentCheat"));
        Assert.False(play.Hud.likeUsButton.activeSelf);
        play.Restart();
        Assert.Contains("like hidden", play.Do("state"));
    }

    [Fact]
    public void LeavingSchedulesTheReminderAndAQuickReturnCancelsIt()
    {
        Play play = Play.AtLevel(24);
        // Losing focus schedules reminder 1 and sets NotificationSet.
        play.Do("focus off");
        Assert.Contains(1, LocalNotification.scheduled);
        Assert.Equal(1, Play.Pref("NotificationSet"));
        // Coming back at once cancels the reminder.
        play.Do("focus on");
        Assert.DoesNotContain(1, LocalNotification.scheduled);

        play.Do("focus off");
        // NotificationTime is kept as DateTime.ToBinary text. Backdating it 11 seconds makes the
        // return count as late, so the reminder stays scheduled and NotificationSet is cleared.
        PlayerPrefs.SetString("NotificationTime", DateTime.Now.AddSeconds(-11).ToBinary().ToString());
        play.Do("focus on");
        Assert.Contains(1, LocalNotification.scheduled);
        Assert.Equal(0, Play.Pref("NotificationSet"));

        // Quitting schedules the reminder as well.
        play.Do("quit");
        Assert.Contains(1, LocalNotification.scheduled);
        Assert.Equal(1, Play.Pref("NotificationSet"));
    }
}
