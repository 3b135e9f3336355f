/*
 * Checks the lobby menus through Play: character unlocks by point goal or by watched ads, picking
 * a language and the first-launch language, the settings window with vibration, Google Play
 * sign-in, achievements, leaderboard, store, share and quit, and the count of play days. Several
 * tests relaunch on the same prefs file to read back what was saved.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using Xunit;
using static Play;

// Jobs 9, 10, 11 and 13: the character picker, language, settings, play days.
public class MenuTests
{
    /// <summary>
    /// Child 3 of a picker item is its lock badge and child 2 its new badge; each counts as on when
    /// its object is active.
    /// </summary>
    static bool Locked(int i) { return Get<SelectCharCtrl>().Item_Character[i].transform.GetChild(3).gameObject.activeSelf; }
    static bool New(int i) { return Get<SelectCharCtrl>().Item_Character[i].transform.GetChild(2).gameObject.activeSelf; }

    /// <summary>
    /// Character 1 needs 100 points or three ads. Each ad adds a third to the gauge (33.3 after
    /// one, compared to one decimal place). The third ad unlocks the character and marks it new
    /// until it is picked. Picking it saves SelectCharacter 1 and swaps in the model with its
    /// colour.
    /// </summary>
    [Fact]
    public void LockedCharacterUnlocksAfterItsAdsAndIsSelected()
    {
        Play p = new Play();
        p.Run("click UICtrl.CharSelectGo", "click SelectCharCtrl.PuchaseCheck 1");
        Assert.True(Shown("LockBox"));
        Assert.Equal("Get [100] Points", Text("Text_LabelLock"));
        Assert.Equal("0/100", Text("Text_LockCount"));
        Assert.Equal("Watch ad(s) to unlock", Text("Text_LabelAdsLock"));
        p.Run("click SelectCharCtrl.PlayAdsGo");
        Assert.Equal("1 / 3", Text("Text_AdsLockCount"));
        Assert.Equal(33.3f, GameObject.Find("AdsLockGageBar").GetComponent<Slider>().value, 1);
        p.Run("click SelectCharCtrl.PlayAdsGo", "click SelectCharCtrl.PlayAdsGo");
        Assert.False(Shown("LockBox") || Locked(1));
        Assert.True(New(1) && Get<SelectCharCtrl>().NewCharIconLobby.activeSelf);
        p.Run("click SelectCharCtrl.PuchaseCheck 1");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectCharacter"));
        Assert.True(Shown("Model1") && !Shown("Model0"));
        Assert.Equal(Get<CharColorCtrl>().CharColor[1].r, GameObject.Find("Model1").GetComponent<Renderer>().material.color.r);
        Assert.False(New(1));
        p.Run("click SelectCharCtrl.PuchaseCheck 4", "click SelectCharCtrl.LockBoxExitGo");
        Assert.False(Shown("LockBox") || GlobalData.IsCharWinPopUpOpen);
    }

    /// <summary>
    /// After StageLv 3 is saved and the game relaunched, character 2 is unlocked by its goal while
    /// character 1 stays locked. Four PlayAdsGetChar calls leave AdsCount3 at 3, so a view past the
    /// goal adds nothing.
    /// </summary>
    [Fact]
    public void StatGoalsUnlockAndAdViewsStopAtTheGoalWithTextInTheSavedLanguage()
    {
        Play p = new Play("de_DE.UTF-8");
        PlayerPrefs.SetInt("StageLv", 3);
        PlayerPrefs.Save();
        p = new Play("de_DE.UTF-8", prefs: p.Prefs);
        Assert.False(Locked(2));
        Assert.True(New(2) && Locked(1));
        p.Run("click UICtrl.CharSelectGo", "click SelectCharCtrl.PuchaseCheck 3");
        // The label spans lines, so its newlines are replaced to compare it as one line.
        Assert.Equal("Sammle insg. / [1000] Punkte", Text("Text_LabelLock").Replace("\n", " / "));
        Assert.Equal("Per Werbeclip freischalten", Text("Text_LabelAdsLock"));
        for (int i = 0; i < 4; i++)
        {
            Get<SelectCharCtrl>().PlayAdsGetChar();
        }
        Assert.Equal(3, PlayerPrefs.GetInt("AdsCount3"));
        Assert.False(Locked(3));
    }

    /// <summary>
    /// Picking the language already in use only closes the window and keeps the same LocalizeCtrl.
    /// Picking Japanese reloads the scene with a new LocalizeCtrl, while the old one still holds
    /// the restart notice.
    /// </summary>
    [Fact]
    public void LanguagePickReloadsMainOnlyWhenItChanged()
    {
        Play p = new Play();
        LocalizeCtrl local = Get<LocalizeCtrl>();
        p.Run("click UICtrl.SelectLanguageWinOpen true", "click LocalizeCtrl.SelectLanguage English", "click LocalizeCtrl.SelectLanguageNum 0", "click LocalizeCtrl.LanguageSet");
        Assert.False(Shown("SelectLanguageWin"));
        Assert.True(local == Get<LocalizeCtrl>());
        p.Run("click UICtrl.SelectLanguageWinOpen true", "click LocalizeCtrl.SelectLanguage Japanese", "click LocalizeCtrl.SelectLanguageNum 2", "click LocalizeCtrl.LanguageSet", "wait 0.1");
        Assert.True(local != Get<LocalizeCtrl>());
        Assert.Contains("再起動", local.ChangeLanguagePopUpText.text);
        Assert.Equal(LocalizeData.TapStartLocal[2], Text("Text_Start"));
        Assert.Equal("Japanese", PlayerPrefs.GetString("LANGUAGE"));
    }

    /// <summary>
    /// zh_TW maps to language 4. fr_FR matches none, so English is saved and the device language
    /// reads as Unknown.
    /// </summary>
    [Fact]
    public void FirstLaunchTakesTheDeviceLanguageOrEnglish()
    {
        new Play("zh_TW.UTF-8");
        Assert.Equal(4, PlayerPrefs.GetInt("LanguageNum"));
        Assert.Equal(LocalizeData.TapStartLocal[4], Text("Text_Start"));
        new Play("fr_FR.UTF-8");
        Assert.Equal("English", PlayerPrefs.GetString("LANGUAGE"));
        Assert.Equal("Device=Unknown/Select=English", Text("Text_DeviceLanguage"));
    }

    /// <summary>
    /// The PlayGamesPlatform stub's static dictionaries show what reached it: BestScore 50 earns
    /// the score-10 achievement but not the score-100 one. VibrateOn false saves VIBRATE 1, and
    /// afterwards a death logs no vibrate. The purchase fails and leaves IsNoADS off, and the quit
    /// command makes Host.Run return false.
    /// </summary>
    [Fact]
    public void SettingsWindowServesVibrationGooglePlayStoreShareAndQuit()
    {
        Play p = new Play();
        p.Run("wait 0.5", "click UICtrl.SettingWinBGo");
        Assert.True(Shown("SettingWinB") && Shown("GpgsLogInBtn") && !Shown("GpgsLogOutBtn"));
        p.Run("click VibeMgr.VibrateOn false");
        Assert.Equal(1, PlayerPrefs.GetInt("VIBRATE"));
        p.Run("click MultiPlatformSocial.SignOut", "click UICtrl.SettingWinBGo");
        Assert.True(Shown("GpgsLogOutBtn") && !Shown("GpgsLogInBtn"));
        PlayerPrefs.SetInt("BestScore", 50);
        p.Run("click MultiPlatformSocial.SignIn");
        Get<GPGSCtrl>().AchievmentCheck();
        Get<GPGSCtrl>().SetLeaderboardScore();
        Assert.True(PlayGamesPlatform.achievements.ContainsKey("achievement_score_10"));
        Assert.False(PlayGamesPlatform.achievements.ContainsKey("achievement_score_100"));
        Assert.Equal(50, PlayGamesPlatform.scores["leaderboard_best_score"]);
        Assert.Contains("ShowAchievementsUI achievement_score_10", p.Run("click MultiPlatformSocial.ShowAchievementUI"));
        Assert.Contains("ShowLeaderboardUI leaderboard_best_score", p.Run("click MultiPlatformSocial.ShowLeaderboardUI leaderboard_best_score"));
        p.Run("click UICtrl.NoADSPopupGo true");
        Assert.Equal(LocalizeData.NoADSPopUpNotice[0], Text("Text_NoADSPopUp"));
        p.Run("click ADXCtrl.NoAdsPurchaseGo");
        Assert.Contains("Purchase Failed", Text("Text_MessagePopUp"));
        Assert.False(GlobalData.IsNoADS);
        Assert.Contains("Share: https://play.google.com/store/apps/details?id=com.example.game", p.Run("click ShareCtrl.ShareText"));
        Assert.Contains("Application.OpenURL: https://www.facebook.com/", p.Run("click ShareCtrl.OpenFaceBookPageURL"));
        Assert.Contains("HandlePlacementContentShow() - placement: BtnMoreGames", p.Run("click UICtrl.MoreGameGo"));
        p.StartGame();
        Assert.DoesNotContain("Vibrate", p.Run("touch Character Mon0"));
        Assert.True(Shown("ReviveWin"));
        Assert.False(Host.Run("click UICtrl.QuitGameGo"));
    }

    /// <summary>
    /// PlayDayTime is 1 at the first launch. A PlayDate just before today's midnight adds a day at
    /// the next launch, and a further launch the same day keeps it at 2.
    /// </summary>
    [Fact]
    public void APlayDayIsCountedOncePerCalendarDay()
    {
        Play p = new Play();
        Assert.Equal(1, PlayerPrefs.GetInt("PlayDayTime"));
        // One second before today's midnight: less than a day ago, but yesterday.
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.Date.AddSeconds(-1)));
        PlayerPrefs.Save();
        new Play(prefs: p.Prefs);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayDayTime"));
        new Play(prefs: p.Prefs);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayDayTime"));
    }
}
