/*
 * Drives whole games through Play to check what follows a death: the revive window, which buys a
 * second life with a rewarded ad, the final result window, the stopwatch with its saved best time,
 * and the test window. Each test gets a fresh prefs file unless it passes an earlier Play's Prefs
 * on to simulate a relaunch.
 */
using UnityEngine;
using Xunit;
using static Play;

// Jobs 8, 12 and 14: death and revive, the stopwatch, test mode.
public class GameOverTests
{
    /// <summary>
    /// The skip button appears only after about 3 seconds. A watched ad resumes play at full speed
    /// with fever on. Only one revive is offered per game: the second death goes straight to
    /// ResultWinB, and a new game offers a revive again.
    /// </summary>
    [Fact]
    public void DeathOffersARevivePaidByAWatchedAdThenASecondDeathEndsTheGame()
    {
        Play p = new Play();
        p.StartGame();
        string log = p.Run("touch Character Mon0");
        Assert.Contains("Handheld.Vibrate", log);
        Assert.True(Shown("ReviveWin"));
        Assert.False(Shown("ReviveSkipBtn"));
        p.Run("wait 3.2");
        Assert.True(Shown("ReviveSkipBtn"));
        Assert.Equal("7", Text("Text_ReviveCount"));
        p.Run("click UICtrl.Revive");
        Assert.True(Shown("ReviveGoBtn"));
        Assert.False(Shown("ResultWin") || Shown("ReviveWin"));
        p.Run("click UICtrl.ReviveGo", "wait 2");
        Assert.True(GlobalData.PlayGameBool && GlobalData.isFeverOn);
        Assert.Equal(1f, Time.timeScale);
        p.Run("wait 5.5", "touch Character Mon0");
        Assert.False(Shown("ReviveWin"));
        Assert.True(Shown("ResultWinB"));
        Assert.Equal(5, PlayerPrefs.GetInt("TotalPlayTime"));
        log = p.Run("click UICtrl.RetryGo", "wait 0.1");
        Assert.Contains("Ad: interstitial shown", log);
        Assert.True(Shown("StartWin"));
        p.StartGame();
        p.Run("touch Character Mon0");
        Assert.True(Shown("ReviveWin"));
    }

    /// <summary>
    /// Each ending gets its own Play. With the ad "skipped", the game ends at once and the score is
    /// kept. With no ad, the failure message comes first. With no choice made, the revive window
    /// closes by itself after ten seconds.
    /// </summary>
    [Fact]
    public void ASkippedOrMissingAdOrTheTimeRunningOutEndsTheGame()
    {
        Play p = new Play(ad: "skipped");
        p.StartGame();
        p.Run("touch Character Point0", "touch Character Mon0", "click UICtrl.Revive");
        Assert.True(Shown("ResultWinB"));
        // Point0 stands 2 from the start, the nearest band, so it gives 6.
        Assert.Equal("6", Text("Text_ResultScore"));
        Assert.Equal(6, PlayerPrefs.GetInt("TotalScore"));

        p = new Play(ad: "none");
        p.StartGame();
        p.Run("touch Character Mon0", "click UICtrl.Revive");
        Assert.Equal(LocalizeData.RewardFail[0], Text("Text_MessagePopUp"));
        Assert.False(Shown("ResultWinB"));
        p.Run("click UICtrl.PopUpWinClose");
        Assert.True(Shown("ResultWinB"));

        p = new Play();
        p.StartGame();
        p.Run("touch Character Mon0", "wait 10.1");
        Assert.False(Shown("ReviveWin"));
        Assert.True(Shown("ResultWinB"));
        Assert.True(GlobalData.FinalGameOverBool);
    }

    /// <summary>
    /// No interstitial may be logged between leaving after a death and reaching the lobby.
    /// </summary>
    [Fact]
    public void NoAdsSkipsTheInterstitial()
    {
        Play p = new Play();
        Store.Billing.Grant("no_ads");
        p.Run("click UICtrl.SettingWinBGo", "click UICtrl.SettingWinBClose", "click UICtrl.SettingWinBGo");
        Assert.False(Shown("NoAdsBtn"));
        string log = p.Run("click UICtrl.LobbyGoByDie", "wait 0.1");
        Assert.DoesNotContain("interstitial", log);
        Assert.True(Shown("StartWin"));
    }

    /// <summary>
    /// After 61.5 seconds the stopwatch reads 01 : 01 plus hundredths. A relaunch with the same
    /// prefs shows that best time in the lobby, and a later 2-second game leaves it unchanged.
    /// </summary>
    [Fact]
    public void StopwatchShowsMinutesSecondsHundredthsAndKeepsTheBestTime()
    {
        Play p = new Play();
        p.StartGame();
        p.Run("wait 61.5");
        Assert.Matches(@"^01 : 01 : \d\d$", Text("CurTimeScoreText"));
        p.Run("touch Character Mon0", "click UICtrl.ReviveSkip");
        string best = Text("ResultBestTimeScoreText");
        Assert.Matches(@"^01 : 01 : \d\d$", best);
        Assert.Equal(61, PlayerPrefs.GetInt("TotalPlayTime"));
        p = new Play(prefs: p.Prefs);
        Assert.Equal(best, Text("BestTimeScoreText"));
        p.StartGame();
        p.Run("wait 2");
        Assert.Equal(best, Text("BestTimeScoreText"));
    }

    /// <summary>
    /// ReviveGoBtn appears between 0.5 and 1.1 seconds after ReviveTest. ResetAll zeroes BestScore
    /// and returns to VersionChecker, which writes VersionNum 2 again.
    /// </summary>
    [Fact]
    public void TestModeLogsStatsRevivesAndResetsEverything()
    {
        Play p = new Play();
        p.StartGame();
        p.Run("touch Character Point0", "click UICtrl.TestWinOpen");
        Assert.Contains("BestScore 6", Text("TestLog"));
        Assert.Contains("PlayDayTime 1", Text("TestLog"));
        p.Run("touch Character Mon0", "click UICtrl.ReviveTest", "wait 0.5");
        Assert.False(Shown("ReviveGoBtn"));
        p.Run("wait 0.6");
        Assert.True(Shown("ReviveGoBtn"));
        p.Run("click UICtrl.ResetAll");
        Assert.True(Shown("VersionChecker"));
        Assert.Equal(0, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("VersionNum"));
    }
}
