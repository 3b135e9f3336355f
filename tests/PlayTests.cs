/*
 * Plays through the core loop with Play: launch, starting a game, jumps, scoring by distance band,
 * combo and fever gauge, fever explosions, stage clear, and pause with its countdown. Tests use
 * touch commands to make named objects meet, or call score methods directly. They then read UI
 * text, positions, particle rates, PlayerPrefs, GlobalData and logged analytics calls. Each Play
 * uses a new prefs file, so each launch is a first launch unless Prefs is passed on.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// Jobs 1 to 7: lobby start, start a game, jump, score, fever, stage clear, pause.
public class PlayTests
{
    /// <summary>
    /// A Korean device language selects language 1 and the Korean font. Sound stays off until about
    /// a second after launch, by which time sign-in and the AppLaunch funnel event are logged.
    /// </summary>
    [Fact]
    public void LobbyStartBuildsTheScenesInTheDeviceLanguage()
    {
        Play p = new Play("ko_KR.UTF-8");
        Assert.True(Shown("VersionChecker") && Shown("UICtrl"));
        Assert.Equal(2, PlayerPrefs.GetInt("VersionNum"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayDayTime"));
        Assert.Equal(LocalizeData.TapStartLocal[1], Text("Text_Start"));
        Assert.Equal(Get<LocalizeCtrl>().KoreanFont, GameObject.Find("Text_Start").GetComponent<UnityEngine.UI.Text>().font);
        Assert.True(Shown("StartWin") && Shown("SettingWinA"));
        Assert.False(GlobalData.IsSoundPlayOn);
        string log = p.Run("wait 1.1");
        Assert.True(GlobalData.IsSoundPlayOn);
        Assert.Contains("MultiPlatformSocial::SignIn() success: True", p.Log);
        Assert.Contains("Tapjoy.TrackEvent Funnel AppLaunch", log);
    }

    /// <summary>
    /// The second launch reuses the prefs file and still connects to Tapjoy, but does not send
    /// AppLaunch again.
    /// </summary>
    [Fact]
    public void TapjoyFunnelEventIsSentOncePerDevice()
    {
        Play p = new Play();
        Assert.Contains("Tapjoy.TrackEvent Funnel AppLaunch", p.Run("wait 0.1", "click VibeMgr.VibrateOn true"));
        Play again = new Play(prefs: p.Prefs);
        Assert.Contains("Tapjoy Connect Success", again.Run("wait 0.1"));
        Assert.DoesNotContain("Funnel AppLaunch", again.Log);
    }

    /// <summary>
    /// GameStartReady logs its funnel, Facebook and Firebase events, fires the camera's Out trigger
    /// and places points at x 2 and 14, yet play begins only during the 1.1-second wait.
    /// </summary>
    [Fact]
    public void StartingAGameTracksItAndBeginsPlayAfterOneSecond()
    {
        Play p = new Play();
        string log = p.Run("wait 0.5", "click UICtrl.GameStartReady");
        Assert.Contains("Tapjoy.TrackEvent Funnel TapToStart", log);
        Assert.Contains("FB.LogAppEvent TapToStart", log);
        Assert.Contains("Tapjoy.TrackEvent Funnel Stage1Start", log);
        Assert.Contains("Firebase.LogEvent level_start level_name=1", log);
        Assert.Equal("Out", Get<MoveCamera>().GetComponent<Animator>().triggers.Last());
        Assert.Equal(new[] { 2f, 14f }, new[] { X("Point0"), X("Point1") });
        Assert.False(GlobalData.PlayGameBool);
        p.Run("wait 1.1");
        Assert.True(GlobalData.PlayGameBool && GlobalData.IsStopWatchGo);
        Assert.NotEqual("00 : 00 : 00", Text("CurTimeScoreText"));
    }

    /// <summary>
    /// A tap in the lobby moves nothing. In a game the first tap hides the tutorial and jumps 2
    /// units, and the water, the texture offset (0.5) and the cameras follow.
    /// </summary>
    [Fact]
    public void TapJumpsForwardAndTheWorldFollows()
    {
        Play p = new Play();
        p.Run("tap", "wait 0.5");
        Assert.Equal(0f, X("Character"));
        p.StartGame();
        Assert.True(Shown("Text_Tutorial"));
        p.Run("tap", "wait 0.5");
        Assert.False(Shown("Text_Tutorial"));
        Assert.Equal(2f, X("Character"));
        Assert.Equal(2, GlobalData.CurCharPos);
        Assert.Equal(0.5f, Get<UVAnimCtrl>().GetComponent<Renderer>().material.mainTextureOffset.x);
        Assert.Equal(2f, X("Water"));
        Assert.True(X("CamCtrl") > 0 && X("TOD") > 0);
    }

    /// <summary>
    /// At distance 2 the step is 6, capped at 4 of the gauge's 8, so it fills 0.5. The 6 points are
    /// saved and shown as the best after a relaunch.
    /// </summary>
    [Fact]
    public void PickingUpAPointScoresShowsTheComboAndSavesTheBest()
    {
        Play p = new Play();
        p.StartGame();
        p.Run("touch Character Point0");
        Assert.Equal("6", Text("Text_Score"));
        Assert.Equal("Cool", Mesh("ComboText"));
        Assert.Equal("6", Mesh("PointText"));
        Assert.Equal(0.5f, Fill("FeverGage"));
        new Play(prefs: p.Prefs);
        Assert.Equal("6", Text("Text_BestScore"));
    }

    /// <summary>
    /// FeverMax 1000 keeps the gauge from filling during the run. ResetColl re-arms Point0 before
    /// each band. Without a reset, a second touch scores nothing, so two touches at distance 2 add
    /// 6 only once.
    /// </summary>
    [Fact]
    public void DistanceBandsScoreOncePerContactUntilReset()
    {
        Play p = new Play();
        p.StartGame();
        Transform character = GameObject.Find("Character").transform;
        PointCollCheck point = GameObject.Find("Point0").GetComponent<PointCollCheck>();
        Get<FeverCtrl>().FeverMax = 1000;
        int score = 0;
        // Point0 stands at 2: distances 2, 3, 5, 7, 9 and 11 fall in bands 6 to 1.
        foreach (var band in new[] { (0f, 6), (-1f, 5), (-3f, 4), (-5f, 3), (-7f, 2), (-9f, 1) })
        {
            character.position = new Vector3(band.Item1, 0, 0);
            p.Run("touch Character Point0");
            score += band.Item2;
            Assert.Equal(score.ToString(), Text("Text_Score"));
            point.ResetColl();
        }
        character.position = new Vector3(0, 0, 0);
        p.Run("touch Character Point0", "touch Character Point0");
        Assert.Equal((score + 6).ToString(), Text("Text_Score"));
    }

    /// <summary>
    /// Each step counts a hit, and FXStepA's rate is 4 per hit: two hits give 8. Eight hits give
    /// 24, not 32, because the combo stops at six. Steps tagged Other add nothing to the gauge,
    /// since 2/8 plus the capped 4 ends at 6/8. After 9 seconds the combo has lapsed and the rate
    /// drops to 0.
    /// </summary>
    [Fact]
    public void ComboCountsHitsCapsAtSixAndFeverGainIsCapped()
    {
        Play p = new Play();
        p.StartGame();
        ScoreCtrlAddCtrl add = Get<ScoreCtrlAddCtrl>();
        add.StepTimeGet(1, "Fever", new Vector3());
        Assert.Equal(4f, add.FXStepA.emission.rateOverTime);
        add.StepTimeGet(1, "Fever", new Vector3());
        Assert.Equal(8f, add.FXStepA.emission.rateOverTime);
        Assert.Equal(2f / 8f, Fill("FeverGage"));
        for (int i = 0; i < 6; i++)
        {
            add.StepTimeGet(1, "Other", new Vector3());
        }
        Assert.Equal(24f, add.FXStepA.emission.rateOverTime);
        p.Run("wait 9");
        Assert.Equal(0f, add.FXStepA.emission.rateOverTime);
        // A near point gives step 6, capped at FeverAddMax 4.
        add.StepTimeGet(6, "Point", new Vector3());
        Assert.Equal(6f / 8f, Fill("FeverGage"));
    }

    /// <summary>
    /// An explosion before fever changes nothing. During fever an explosion on Mon0 adds 9 (from 14
    /// to 23) and hides its first child, and touching a monster does not end play. After 5 seconds
    /// fever ends with its aim and explosion gone and the gauge empty.
    /// </summary>
    [Fact]
    public void FeverStartsWhenTheGaugeIsFullDestroysMonstersAndEnds()
    {
        Play p = new Play();
        p.StartGame();
        p.Run("touch Explosion Mon0", "touch Character Point0");
        Assert.False(GlobalData.isFeverOn);
        p.Run("touch Character Fever0");
        Assert.True(GlobalData.isFeverOn);
        Assert.True(Shown("FeverUIAim") && Shown("Explosion"));
        Assert.Equal("14", Text("Text_Score"));
        p.Run("touch Explosion Mon0");
        Assert.Equal("23", Text("Text_Score"));
        Assert.False(GameObject.Find("Mon0").transform.GetChild(0).gameObject.activeSelf);
        p.Run("touch Character Mon0");
        Assert.True(GlobalData.PlayGameBool);
        p.Run("wait 5");
        Assert.False(GlobalData.isFeverOn || Shown("Explosion") || Shown("FeverUIAim"));
        Assert.Equal(0f, Fill("FeverGage"));
    }

    /// <summary>
    /// The jump, point and fever give 38 points only with the wall explosion, which clears the
    /// stage. Clearing saves StageLv 1, stops play, shows LevelUpWin and logs the clear events.
    /// NextStageGo then shows an interstitial before the lobby.
    /// </summary>
    [Fact]
    public void ReachingTheStageGoalClearsTheStage()
    {
        Play p = new Play();
        p.StartGame();
        string log = p.Run("tap", "wait 0.5", "touch Character Point0", "touch Character Fever0", "touch Explosion Mon0");
        Assert.False(Shown("LevelUpWin"));
        log += p.Run("touch Explosion Wall0");
        Assert.Equal("38", Text("Text_Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("StageLv"));
        Assert.True(Shown("LevelUpWin"));
        Assert.False(GlobalData.PlayGameBool);
        Assert.Contains("Tapjoy.TrackEvent Funnel Stage1Clear", log);
        Assert.Contains("Firebase.LogEvent level_end level_name=1 success=1", log);
        log = p.Run("click UICtrl.NextStageGo", "wait 0.1");
        Assert.Contains("Ad: interstitial shown", log);
        Assert.True(Shown("StartWin"));
        Assert.False(Shown("LevelUpWin"));
    }

    /// <summary>
    /// At StageLv 1 the same 38 points no longer clear, so the goal has grown. StageClear(4) is
    /// called directly to show the clear005 placement.
    /// </summary>
    [Fact]
    public void StageGoalGrowsWithTheStageAndMilestonesShowAPlacement()
    {
        Play p = new Play();
        PlayerPrefs.SetInt("StageLv", 1);
        PlayerPrefs.Save();
        p = new Play(prefs: p.Prefs);
        p.StartGame();
        p.Run("tap", "wait 0.5", "touch Character Point0", "touch Character Fever0", "touch Explosion Mon0", "touch Explosion Wall0");
        Assert.Equal("38", Text("Text_Score"));
        Assert.False(Shown("LevelUpWin"));
        Assert.Equal(1, PlayerPrefs.GetInt("StageLv"));
        TrackController.Instance.StageClear(4);
        Assert.Contains("HandlePlacementContentShow() - placement: clear005", p.Log);
    }

    /// <summary>
    /// Escape pauses by setting timeScale to 0. A second escape runs the countdown, and play
    /// resumes within 2 seconds. Going to the background pauses again.
    /// </summary>
    [Fact]
    public void PauseStopsTimeAndResumesAfterTheCountdown()
    {
        Play p = new Play();
        p.StartGame();
        p.Run("key escape");
        Assert.True(Shown("PauseWin"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(GlobalData.PlayGameBool);
        p.Run("key escape", "wait 2");
        Assert.False(Shown("PauseWin"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(GlobalData.PlayGameBool);
        p.Run("background");
        Assert.True(Shown("PauseWin") && GlobalData.IsPause);
    }

    /// <summary>
    /// The counter moves while timeScale is 0, reading 3 at 0.1 s, 2 at 0.6 and 1 at 1.2, and time
    /// resumes by 1.8.
    /// </summary>
    [Fact]
    public void CountdownRunsThreeTwoOneOnUnscaledTime()
    {
        Play p = new Play();
        p.StartGame();
        p.Run("click UICtrl.PauseGo", "click UICtrl.PauseContinueGo", "wait 0.1");
        Assert.Equal("3", Text("Text_ReadyCounter"));
        p.Run("wait 0.5");
        Assert.Equal("2", Text("Text_ReadyCounter"));
        p.Run("wait 0.6");
        Assert.Equal("1", Text("Text_ReadyCounter"));
        Assert.Equal(0f, Time.timeScale);
        p.Run("wait 0.6");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseWin"));
    }

    /// <summary>
    /// The first escape closes CharSelectWin but leaves the popup flag set, and the second clears
    /// that flag. SettingWinB closes on its own escape. Only with nothing open does escape pause,
    /// and one more escape resumes.
    /// </summary>
    [Fact]
    public void EscapeInTheLobbyClosesTheTopmostWindowFirst()
    {
        Play p = new Play();
        p.Run("click UICtrl.CharSelectGo", "click SelectCharCtrl.PuchaseCheck 1");
        Assert.True(Shown("LockBox"));
        p.Run("key escape");
        Assert.False(Shown("CharSelectWin"));
        Assert.True(GlobalData.IsCharWinPopUpOpen);
        p.Run("key escape");
        Assert.False(GlobalData.IsCharWinPopUpOpen);
        p.Run("click UICtrl.SettingWinBGo", "key escape");
        Assert.False(Shown("SettingWinB"));
        Assert.False(GlobalData.IsPause);
        p.Run("key escape");
        Assert.True(GlobalData.IsPause && Shown("PauseWin"));
        p.Run("key escape", "wait 0.1");
        Assert.False(GlobalData.IsPause || Shown("PauseWin"));
    }
}
