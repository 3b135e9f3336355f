// The two scenes, built as the editor's scene files would hold them: objects, components and
// Inspector values. Missing art (sprites, fonts, materials, clips) is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Pritavel.SocialUtility;
using Pritavel.TapjoyEvent;

public static class Scenes
{
    /// <summary>
    /// With active false the object starts inactive: GameObject.Find does not return it, and its
    /// components get no Awake until it is activated. A null parent puts it at the scene root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes its own child object named name and returns only the new component; callers
    /// reach that object through its gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    // A field the Inspector shows: public, or private and marked [SerializeField].
    static void Set(object target, string field, object value)
    {
        // Looks up instance fields only, public or not. A name that matches no field makes
        // GetField return null and SetValue throw, so the names passed here must match the
        // component's fields exactly.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static T[] Blank<T>(int count) where T : UnityEngine.Object, new()
    {
        // Blank<Font>(3) gives three fonts named Font0, Font1 and Font2.
        return Enumerable.Range(0, count).Select(i => new T { name = typeof(T).Name + i }).ToArray();
    }

    static Color[] Colors(int count)
    {
        // Each index gets its own colour: index 0 is (1, 0.2, 0.5), index 1 is (0.85, 0.35, 0.5)
        // and index 5 is (0.25, 0.95, 0.5).
        return Enumerable.Range(0, count).Select(i => new Color(1f - i * 0.15f, 0.2f + i * 0.15f, 0.5f)).ToArray();
    }

    /// <summary>
    /// The first scene: the objects kept across loads, then everything that Main holds.
    /// </summary>
    public static void Initialize()
    {
        // These objects are made only in this scene. FirebaseEvent marks itself DontDestroyOnLoad
        // in Awake and destroys any second copy, so loading Initialize again keeps one instance.
        Obj("VersionChecker").AddComponent<VersionChecker>();
        Obj("MultiPlatformSocial").AddComponent<MultiPlatformSocial>();
        TapjoyEvent tapjoy = Obj("TapjoyEvent").AddComponent<TapjoyEvent>();
        // Every PlacementName except the first declared value gets an entry with isReload set,
        // written into the component's listPlacementInfo field.
        Set(tapjoy, "listPlacementInfo", Enum.GetValues<TapjoyEvent.PlacementName>().Skip(1)
            .Select(n => new TapjoyEvent.PlacementInfo { name = n, isReload = true }).ToList());
        TrackController track = Obj("TrackController").AddComponent<TrackController>();
        track.UseFacebookTracking = true;
        track.UseTapjoyTracking = true;
        track.UseFirebaseTracking = true;
        Obj("FirebaseEvent").AddComponent<FirebaseEvent>();
        // Main's content is built into this same scene, so Initialize holds everything Main holds
        // plus the objects above.
        Main();
    }

    public static void Main()
    {
        // Root object for the windows and the other UI built below.
        GameObject canvas = Obj("Canvas");

        #region UICtrl and its windows
        UICtrl ui = Obj("UICtrl").AddComponent<UICtrl>();
        ui.IsUseBlur = true;
        ui.IsReviveFever = true;
        ui.ReviveCheckTime = 30;
        ui.ContinueCheckTime = 3;
        // Each name is both the object's name and the UICtrl field it fills. Every window starts
        // inactive under the canvas, and all of them must exist before the lines below parent
        // children to them.
        foreach (string window in new[] { "PlayWin", "StartWin", "SettingWinA", "SettingWinB", "TutorialWin", "CharSelectWin",
            "ResultWin", "ResultWinB", "PauseWin", "PopUpWin", "NoADSPopUpWin", "TestWin", "ReviveGoBtn", "SelectLanguageWin",
            "SelectLanguagePopWin", "ReviveWin", "ReviveReadyWin", "TestOpenBtn", "TestCloseBtn", "TestAnim", "ReviveGoTestBtn" })
        {
            Set(ui, window, Obj(window, canvas, false));
        }
        ui.PauseBtn = Obj("PauseBtn", ui.PlayWin);
        ui.FeverUIAim = Obj("FeverUIAim", ui.PlayWin, false);
        ui.TapUIAim = Obj("TapUIAim", ui.PlayWin, false);
        // TutorialWin moves under PlayWin, so it can be visible only while PlayWin is active too.
        ui.TutorialWin.transform.SetParent(ui.PlayWin.transform);
        ui.ContinueBtn = Obj("ContinueBtn", ui.PauseWin);
        Add<Text>("Text_Pause", ui.PauseWin).text = "PAUSE";
        ui.Text_ReadyCounter = Add<Text>("Text_ReadyCounter", ui.PauseWin);
        ui.Text_ReviveReadyCounter = Add<Text>("Text_ReviveReadyCounter", ui.ReviveReadyWin);
        ui.Text_MessagePopUp = Add<Text>("Text_MessagePopUp", ui.PopUpWin);
        ui.Text_NoADSPopUp = Add<Text>("Text_NoADSPopUp", ui.NoADSPopUpWin);
        ui.NoAdsBtn = Obj("NoAdsBtn", ui.SettingWinB);
        ui.Text_NoADSBtn = Add<Text>("Text_NoADSBtn", ui.NoAdsBtn);
        ui.ReviveFill = Add<Image>("ReviveFill", ui.ReviveWin);
        ui.Text_ReviveCount = Add<Text>("Text_ReviveCount", ui.ReviveWin);
        ui.ReviveSkipBtn = Obj("ReviveSkipBtn", ui.ReviveWin, false);
        ui.Text_LogInType = Add<Text>("Text_LogInType", ui.SettingWinB);
        ui.GpgsLogInBtn = Obj("GpgsLogInBtn", ui.SettingWinB);
        ui.Text_LogIn = Add<Text>("Text_LogIn", ui.GpgsLogInBtn);
        ui.GpgsLogOutBtn = Obj("GpgsLogOutBtn", ui.SettingWinB);
        ui.Text_LogOut = Add<Text>("Text_LogOut", ui.GpgsLogOutBtn);
        ui.TestLog = Add<Text>("TestLog", ui.TestAnim);
        #endregion

        #region Camera, character, items and ground
        GameObject camCtrl = Obj("CamCtrl");
        camCtrl.AddComponent<Animator>();
        MoveCamera cam = camCtrl.AddComponent<MoveCamera>();
        cam.IsDeadTracking = true;
        cam.timeX = 5;
        cam.timeY = 5;
        cam.timeZ = 5;
        // MaskSet starts inactive, which also hides the Mask child and its SpriteRenderer.
        cam.MaskSet = Obj("MaskSet", camCtrl, false);
        cam._Mask = Obj("Mask", cam.MaskSet);
        cam._MaskSprite = cam._Mask.AddComponent<SpriteRenderer>();
        cam.MaskM_Color = Colors(3);
        Obj("MainCam", camCtrl).AddComponent<Blur>();

        // The character is named Character and tagged Player at the root. GimmickCtrl.Awake finds
        // it by that name, and the trigger collider is where item contacts reach
        // CharCtrl.OnTriggerEnter.
        GameObject character = Obj("Character", null, true, "Player");
        character.AddComponent<Collider>().isTrigger = true;
        CharCtrl charCtrl = character.AddComponent<CharCtrl>();
        charCtrl.JumpDist = 2;
        charCtrl.JumpTime = 0.15f;
        // There are five child models, Model0 to Model4. CharSetCtrl activates only the one at the
        // SelectCharacter index, and CharColorCtrl colours every renderer under the character with
        // CharColor at that index. Both arrays therefore need an entry for each character.
        character.AddComponent<CharSetCtrl>().CharModel = Enumerable.Range(0, 5).Select(i => Add<MeshRenderer>("Model" + i, character).gameObject).ToArray();
        character.AddComponent<CharColorCtrl>().CharColor = Colors(5);
        // Starts inactive under the character; FeverCtrl switches it on when fever starts and off
        // again in FeverEnd.
        GameObject explosion = Obj("Explosion", character, false, "Explosion");
        explosion.AddComponent<Collider>().isTrigger = true;

        GimmickCtrl gimmick = Obj("GimmicCtrl").AddComponent<GimmickCtrl>();
        gimmick.BoxDist = 12;
        gimmick.GimmickBox = new GameObject[2];
        // Boxes start at x = 0 and 12 (i times BoxDist) until StartGimmickBoxSet places them from
        // CurCharPos onward.
        for (int i = 0; i < gimmick.GimmickBox.Length; i++)
        {
            GameObject box = gimmick.GimmickBox[i] = Obj("Box" + i, gimmick.gameObject);
            box.transform.position = new Vector3(i * gimmick.BoxDist, 0, 0);
            // Each item's tag is its kind, which is how CharCtrl recognises the Mon items. Local x
            // is 2, 5, 8 and 11, so in Box1 at x = 12 the items sit at 14, 17, 20 and 23.
            string[] kinds = { "Point", "Fever", "Mon", "Wall" };
            for (int k = 0; k < kinds.Length; k++)
            {
                GameObject item = Obj(kinds[k] + i, box, true, kinds[k]);
                item.transform.localPosition = new Vector3(2 + k * 3, 0, 0);
                item.AddComponent<Collider>().isTrigger = true;
                Obj("Mesh", item);
                PointCollCheck check = item.AddComponent<PointCollCheck>();
                check._FXGet = Obj("FXGet", item, false);
                // Sets IsPoint, IsFever, IsMon or IsWall, so a field with that name must exist on
                // PointCollCheck.
                Set(check, "Is" + kinds[k], true);
                if (kinds[k] == "Wall")
                {
                    item.AddComponent<Animator>();
                }
            }
        }

        GroundCtrl ground = Obj("GroundCtrl").AddComponent<GroundCtrl>();
        ground.SetDist = 10;
        ground.GroundProp = Enumerable.Range(0, 4).Select(i => Obj("Ground" + i, ground.gameObject)).ToArray();

        Obj("Water").AddComponent<WaterMover>();
        GameObject tod = Obj("TOD");
        tod.AddComponent<Animator>();
        tod.AddComponent<TODCtrl>().timeX = 2;
        GameObject track = Obj("Track");
        track.AddComponent<MeshRenderer>();
        track.AddComponent<UVAnimCtrl>().OffSetDist = 0.5f;
        #endregion

        #region Sound, score, fever and stopwatch
        SoundMgr sound = Obj("SoundMgr").AddComponent<SoundMgr>();
        sound.StartPlaySoundTime = 1;
        // sounds is filled through Set, so it need not be public. Each Sound pairs a name with a
        // blank clip of the same name.
        Set(sound, "sounds", new[] { "BtnA", "BtnB", "PointGet", "Destroy", "TimeGo" }
            .Select(n => new Sound { name = n, clip = new AudioClip { name = n } }).ToArray());

        ScoreCtrl score = Obj("ScoreCtrl").AddComponent<ScoreCtrl>();
        score.StageGoalScore = 30;
        score.Text_Score = Add<Text>("Text_Score", ui.PlayWin);
        score.Text_BestScore = Add<Text>("Text_BestScore", ui.PlayWin);
        score.Text_ResultScore = Add<Text>("Text_ResultScore", ui.ResultWin);
        score.Text_ResultBestScore = Add<Text>("Text_ResultBestScore", ui.ResultWin);
        score.StageProgressBar = Add<Image>("StageProgressBar", ui.PlayWin);
        score.StageProgressBarAnim = score.StageProgressBar.gameObject.AddComponent<Animator>();
        // LevelUpWin starts inactive under the canvas, like the UICtrl windows.
        score.LevelUpWin = Obj("LevelUpWin", canvas, false);
        Add<Text>("Text_LevelUp", score.LevelUpWin).text = "LEVEL UP";

        ScoreCtrlAddCtrl add = Obj("ScoreCtrlAddCtrl").AddComponent<ScoreCtrlAddCtrl>();
        add.StepSetTime = 1;
        add.StepReduceTime = 1;
        add.FeverAddMax = 4;
        // The three step effects are children of the character, so they move with it.
        add.FXStepA = Add<ParticleSystem>("FXStepA", character);
        add.FXStepB = Add<ParticleSystem>("FXStepB", character);
        add.FXStepC = Add<ParticleSystem>("FXStepC", character);

        ScoreFxCtrl fx = Obj("ScoreFxCtrl").AddComponent<ScoreFxCtrl>();
        fx.IsUseLocalCombo = true;
        fx.IsUseLocalFontCombo = true;
        fx.FXCombo = new GameObject[0];
        // FXStep and FXStepPoint are built as root objects, each with a Destroyer whose Timer is
        // 1, and are then handed to Engine.Prefab.
        fx.FXStep = Obj("FXStep");
        fx.FXStep.AddComponent<Destroyer>().Timer = 1;
        // The TextMesh gets its own object, and a MeshRenderer is added beside it.
        Add<TextMesh>("ComboText", fx.FXStep).gameObject.AddComponent<MeshRenderer>();
        Add<MeshRenderer>("ComboBg", fx.FXStep);
        fx.FXStepPoint = Obj("FXStepPoint");
        fx.FXStepPoint.AddComponent<Destroyer>().Timer = 1;
        Add<TextMesh>("PointText", fx.FXStepPoint).gameObject.AddComponent<MeshRenderer>();
        Engine.Prefab(fx.FXStep);
        Engine.Prefab(fx.FXStepPoint);
        fx.FXStepText = Colors(6);
        fx.FXStepColor = Colors(6);
        fx.Fonts = Blank<Font>(6);
        fx.FontMats = Blank<Material>(6);

        FeverCtrl fever = Obj("FeverCtrl").AddComponent<FeverCtrl>();
        fever.FeverMax = 8;
        fever.FeverTime = 5;
        fever.Explosion = explosion;
        fever.FeverGage = Add<Image>("FeverGage", ui.PlayWin);
        fever.BGM = Add<AudioSource>("BGM", fever.gameObject);

        StopWatch watch = Obj("StopWatch").AddComponent<StopWatch>();
        watch.CurTimeScoreText = Add<Text>("CurTimeScoreText", ui.PlayWin);
        watch.BestTimeScoreText = Add<Text>("BestTimeScoreText", ui.PlayWin);
        watch.ResultCurTimeScoreText = Add<Text>("ResultCurTimeScoreText", ui.ResultWin);
        watch.ResultBestTimeScoreText = Add<Text>("ResultBestTimeScoreText", ui.ResultWin);
        #endregion

        #region Lobby: language, characters, settings, services
        LocalizeCtrl local = Obj("LocalizeCtrl").AddComponent<LocalizeCtrl>();
        local.MultiFont = true;
        // fonts[0] is the common font, and fonts[1] to fonts[5] go to Korean, Japanese, German,
        // Traditional Chinese and Simplified Chinese.
        Font[] fonts = Blank<Font>(6);
        local.CommonFont = fonts[0];
        local.KoreanFont = fonts[1];
        local.JapaneseFont = fonts[2];
        local.GermanFont = fonts[3];
        local.ChineseTraditionalFont = fonts[4];
        local.ChineseSimplifiedFont = fonts[5];
        string[] languages = { "English", "Korean", "Japanese", "German", "ChineseTraditional", "ChineseSimplified" };
        // There is one button per language, named LanguageBtn plus the language. Its Label text is
        // that name with the prefix cut off, so LanguageBtnKorean reads Korean.
        local.LanguageBtn = languages.Select(n => Add<Image>("LanguageBtn" + n, ui.SelectLanguageWin).gameObject).ToArray();
        foreach (GameObject button in local.LanguageBtn)
        {
            Add<Text>("Label", button).text = button.name.Substring("LanguageBtn".Length);
            Add<Image>("Check", button);
        }
        local.ChangeLanguagePopUpText = Add<Text>("ChangeLanguagePopUpText", ui.SelectLanguagePopWin);
        local.Text_LanguageBtn = Add<Text>("Text_LanguageBtn", ui.SettingWinA);
        local.Text_Start = Add<Text>("Text_Start", ui.StartWin);
        local.Text_ContinueStart = Add<Text>("Text_ContinueStart", ui.ReviveGoBtn);
        local.Text_Fever = Add<Text>("Text_Fever", ui.FeverUIAim);
        local.Text_Tutorial = Add<Text>("Text_Tutorial", ui.TutorialWin);
        local.Text_Continue = Add<Text>("Text_Continue", ui.ReviveWin);
        local.Text_Nothanks = Add<Text>("Text_Nothanks", ui.ReviveSkipBtn);
        local.Text_Retry = Add<Text>("Text_Retry", ui.ResultWinB);
        local.Text_Or = Add<Text>("Text_Or", ui.ResultWinB);
        local.Text_DeviceLanguage = Add<Text>("Text_DeviceLanguage", ui.SettingWinA);

        SelectCharCtrl select = Obj("SelectCharCtrl").AddComponent<SelectCharCtrl>();
        // Each of the five items gets Icon, Check, New and Lock in that order. That is why
        // GetChild(2) is New and GetChild(3) is Lock below; changing the order moves the texts.
        select.Item_Character = Enumerable.Range(0, 5).Select(i => Add<Image>("Item_Character" + i, ui.CharSelectWin).gameObject).ToArray();
        foreach (GameObject item in select.Item_Character)
        {
            foreach (string child in new[] { "Icon", "Check", "New", "Lock" })
            {
                Add<Image>(child, item);
            }
            // Item_Character0, for example, gets a New text reading "Item_Character0 NEW".
            Add<Text>("Text_New", item.transform.GetChild(2).gameObject).text = item.name + " NEW";
            Add<Text>("Text_Lock", item.transform.GetChild(3).gameObject).text = item.name + " LOCKED";
        }
        select.NewCharIconLobby = Obj("NewCharIconLobby", ui.StartWin);
        Add<Text>("Text_New", select.NewCharIconLobby).text = "NEW";
        // LockBox starts hidden, along with its texts and gauges.
        select.LockBox = Obj("LockBox", ui.CharSelectWin, false);
        select.Text_LabelLock = Add<Text>("Text_LabelLock", select.LockBox);
        select.Text_LockCount = Add<Text>("Text_LockCount", select.LockBox);
        select.LockGageBar = Add<Slider>("LockGageBar", select.LockBox);
        select.Text_LabelAdsLock = Add<Text>("Text_LabelAdsLock", select.LockBox);
        select.Text_AdsLockCount = Add<Text>("Text_AdsLockCount", select.LockBox);
        select.AdsLockGageBar = Add<Slider>("AdsLockGageBar", select.LockBox);
        select._TitleTxt = new[] { "Game", "게임", "ゲーム", "Spiel", "遊戲", "游戏" };

        UISpriteCtrl sprites = Obj("UISpriteCtrl").AddComponent<UISpriteCtrl>();
        sprites.TitleLogoImgObje = Add<Image>("TitleLogo", ui.StartWin).gameObject;
        sprites.TitleLogoImg = Blank<Sprite>(6);
        sprites.ImageObje = new GameObject[0];

        VibeMgr vibe = Obj("VibeMgr").AddComponent<VibeMgr>();
        vibe.VibrateOnButton = Obj("VibrateOnButton", ui.SettingWinB);
        Add<Text>("Text_VibrateOn", vibe.VibrateOnButton).text = "Vibrate ON";
        vibe.VibrateOffButton = Obj("VibrateOffButton", ui.SettingWinB);
        Add<Text>("Text_VibrateOff", vibe.VibrateOffButton).text = "Vibrate OFF";

        ShareCtrl share = Obj("ShareCtrl").AddComponent<ShareCtrl>();
        share.AdressAndroid = "https://play.google.com/store/apps/details?id=com.example.game";
        share.AdressIOS = "https://apps.apple.com/app/id0000000000";
        share.FaceBookPage = "https://www.facebook.com/examplegame";
        share.gameObject.AddComponent<GeneralShare>();

        Obj("PlayDaysCtrl").AddComponent<PlayDaysCtrl>();
        // ADXCtrl checks and buys this product id through Billing and sets GlobalData.IsNoADS from
        // the result.
        Obj("ADXCtrl").AddComponent<ADXCtrl>().NoAdsProductId = "no_ads";
        GPGSCtrl gpgs = Obj("GPGSCtrl").AddComponent<GPGSCtrl>();
        // AchievementID and AchievementScore are read in pairs. AchievmentCheck reports
        // achievement_score_10 once the best score reaches 10 and the other at 100, so a best of
        // 50 reports only the first. The loop runs over AchievementID, so AchievementScore needs
        // at least as many entries.
        gpgs.AchievementID = new[] { "achievement_score_10", "achievement_score_100" };
        gpgs.AchievementScore = new[] { 10, 100 };
        gpgs.LeaderboardID = "leaderboard_best_score";
        #endregion
    }
}
