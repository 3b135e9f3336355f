/*
 * Drives a character-selection screen in which each entry in Item_Character is unlocked either by
 * meeting progress thresholds from GlobalData or by watching enough rewarded ads. Progress, the
 * selected character, per-character seen flags ("Character"+i) and ad counts ("AdsCount"+i) all
 * live in PlayerPrefs and are re-read before most decisions. Start_Setting rebuilds the whole
 * screen, while PuchaseCheck handles a tap by either selecting the character through SetChar or
 * opening a lock popup filled by LabelLockCheck. The ad path records the tapped index in _CharNum
 * so that PlayAdsGetChar and AdsWatchCheck can later update the same character's count and gauge.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class SelectCharCtrl : Singleton<SelectCharCtrl>
{
    /// <summary>
    /// Each entry's children are read by position: child 0 is the icon, child 1 the check mark,
    /// child 2 the "new" badge and child 3 the lock overlay, so reordering the hierarchy breaks
    /// every method here.
    /// </summary>
    public GameObject[] Item_Character;

    int _BestScore;
    int _StageLv;
    int _TotalScore;
    int _PlayDayTime;
    /// <summary>
    /// Character index last tapped in PuchaseCheck; the ad methods and the ad label read it, so it
    /// must be set before they run.
    /// </summary>
    int _CharNum;
    int _SelectCharNum;
    /// <summary>
    /// Shared scratch value, overwritten by NewCharCheck, PuchaseCheck and SetChar; a value of 1
    /// means the character has already been selected once.
    /// </summary>
    int PuchaceInt;
    int WatchAdsCount;

    public GameObject LockBox;
    GameObject IconLock;
    public GameObject NewCharIconLobby;
    public Text Text_LabelLock;
    public Text Text_LabelAdsLock;
    public Slider LockGageBar;
    float LockGageValue;
    public Text Text_LockCount;
    public Slider AdsLockGageBar;
    float AdsLockGageValue;
    public Text Text_AdsLockCount;

    string BestScoreString;
    string TotalScoreString;
    string PlayTimeString;
    int SelectedLanguageNum;
    public string[] _TitleTxt;




    void Start()
    {
        // Character 0 is flagged as already seen on every start, so it never shows a "new" badge.
        PlayerPrefs.SetInt("Character0", 1);
        Start_Setting();
    }

    public void Start_Setting()
    {
        LockBox.SetActive(false);
        GlobalData.IsCharWinPopUpOpen = false;

        // Progress is loaded before the selection is redrawn, since SetChar and NewCharCheck
        // compare against these fields.
        PlayerPrefsGet();

        Character_Setting(_SelectCharNum);
        SetChar(_SelectCharNum);
        NewCharCheck();
    }


    void PlayerPrefsGet()
    {
        // PlayerPrefs.GetInt returns 0 for missing keys, so a fresh install means language 0, no
        // progress and character 0 selected.
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");

        _BestScore = PlayerPrefs.GetInt("BestScore");
        _StageLv = PlayerPrefs.GetInt("StageLv");
        _TotalScore = PlayerPrefs.GetInt("TotalScore");
        _PlayDayTime = PlayerPrefs.GetInt("PlayDayTime");
        _SelectCharNum = PlayerPrefs.GetInt("SelectCharacter");
    }


    /// <summary>
    /// Only moves the check mark; unlike SetChar it leaves backgrounds and saved data untouched.
    /// </summary>
    void Character_Setting(int _CheckCharNum)
    {
        for (int i = 0; i < Item_Character.Length; i++)
        {
            GameObject Obj_CheckIcon = Item_Character[i].transform.GetChild(1).gameObject;
            Image Img_CheckIcon = Obj_CheckIcon.GetComponent<Image>();
            Img_CheckIcon.color = new Color32(255, 255, 255, 0);
        }

        GameObject Obj_CheckChk = Item_Character[_CheckCharNum].transform.GetChild(1).gameObject;
        Image Img_CheckChk = Obj_CheckChk.GetComponent<Image>();
        Img_CheckChk.color = Color.white;
    }



    /// <summary>
    /// Redraws lock state for every character and shows the lobby badge when at least one unlocked
    /// character has never been selected.
    /// </summary>
    void NewCharCheck()
    {
        NewCharIconLobby.SetActive(false);
        int NewCharCnt = 0;
        for (int i = 0; i < Item_Character.Length; i++)
        {
            string PuchaceString = "Character" + i;
            PuchaceInt = PlayerPrefs.GetInt(PuchaceString);

            string WatchAdsCountStr = "AdsCount" + i;
            WatchAdsCount = PlayerPrefs.GetInt(WatchAdsCountStr);

            GameObject Obj_Icon = Item_Character[i].transform.GetChild(0).gameObject;
            GameObject Obj_New = Item_Character[i].transform.GetChild(2).gameObject;
            GameObject Obj_Lock = Item_Character[i].transform.GetChild(3).gameObject;

            Image Img_Icon = Obj_Icon.GetComponent<Image>();
            // Every entry starts dimmed and locked, and only the two unlock tests below can
            // brighten it.
            Img_Icon.color = new Color32(180, 180, 180, 120);
            Obj_Lock.SetActive(true);
            Obj_New.SetActive(false);

            // Unlocking by progress needs all four thresholds met at once; a threshold of 0 is met
            // by any stored value of zero or more.
            if (_BestScore >= GlobalData.BestScore[i] && _StageLv >= GlobalData.StageLv[i] && _TotalScore >= GlobalData.TotalScore[i] && _PlayDayTime >= GlobalData.PlayDayTime[i])
            {
                Img_Icon.color = Color.white;
                Obj_Lock.SetActive(false);
                if (PuchaceInt != 1)
                {
                    Obj_New.SetActive(true);
                    NewCharCnt += 1;
                }
            }

            // The ad test is independent of the progress test, so one character can add 2 to
            // NewCharCnt; that is harmless because only NewCharCnt > 0 matters.
            if (GlobalData.WatchAds[i] <= WatchAdsCount)
            {
                Img_Icon.color = Color.white;
                Obj_Lock.SetActive(false);
                if (PuchaceInt != 1)
                {
                    Obj_New.SetActive(true);
                    NewCharCnt += 1;
                }
            }
        }

        if (NewCharCnt > 0)
        {
            NewCharIconLobby.SetActive(true);
        }
    }


    /// <summary>
    /// Tap handler for a character entry; it reloads progress first so that any score gained since
    /// Start_Setting is counted.
    /// </summary>
    public void PuchaseCheck(int _CheckCharNum)
    {
        Singleton<SoundMgr>.Instance.PlaySound("BtnB");
        PlayerPrefsGet();

        _CharNum = _CheckCharNum;

        string PuchaceString = "Character" + _CheckCharNum;
        PuchaceInt = PlayerPrefs.GetInt(PuchaceString);

        string WatchAdsCountStr = "AdsCount" + _CharNum;
        WatchAdsCount = PlayerPrefs.GetInt(WatchAdsCountStr);

        // Ad unlock takes priority: if enough ads were watched the progress thresholds are never
        // checked, and the else-if below is the exact opposite of this test.
        if (GlobalData.WatchAds[_CheckCharNum] > WatchAdsCount)
        {
            if (_BestScore >= GlobalData.BestScore[_CheckCharNum] && _StageLv >= GlobalData.StageLv[_CheckCharNum] && _TotalScore >= GlobalData.TotalScore[_CheckCharNum] && _PlayDayTime >= GlobalData.PlayDayTime[_CheckCharNum])
            {
                SetChar(_CheckCharNum);
            }
            else
            {
                LockBox.SetActive(true);
                GlobalData.IsCharWinPopUpOpen = true;

                // The popup is shown before its labels are filled; LabelLockCheck relies on
                // _CharNum having been set above.
                LabelLockCheck(_CheckCharNum);
            }
        }
        else if (GlobalData.WatchAds[_CheckCharNum] <= WatchAdsCount)
        {
            SetChar(_CheckCharNum);
        }
    }

    /// <summary>
    /// Selects a character without checking whether it is unlocked, so callers must do that test
    /// first.
    /// </summary>
    void SetChar(int Set_CharNum)
    {
        string PuchaceString = "Character" + Set_CharNum;
        PuchaceInt = PlayerPrefs.GetInt(PuchaceString);


        GlobalData.IsCharWinPopUpOpen = false;

        // The choice is saved before CharSetCtrl.Start_Setting runs, so PlayerPrefs already holds
        // the new index when that call starts.
        PlayerPrefs.SetInt("SelectCharacter", Set_CharNum);
        PlayerPrefs.Save();

        Singleton<CharSetCtrl>.Instance.Start_Setting();

        for (int i = 0; i < Item_Character.Length; i++)
        {
            GameObject Obj_CheckIcon = Item_Character[i].transform.GetChild(1).gameObject;
            Image Img_CheckIcon = Obj_CheckIcon.GetComponent<Image>();
            Img_CheckIcon.color = new Color32(255, 255, 255, 0);

            Image Img_Bg = Item_Character[i].GetComponent<Image>();
            // Unselected backgrounds become dark and translucent, and the chosen one is then lit
            // with alpha 160.
            Img_Bg.color = new Color32(0, 0, 0, 60);
        }

        GameObject Obj_CheckChk = Item_Character[Set_CharNum].transform.GetChild(1).gameObject;
        Image Img_CheckChk = Obj_CheckChk.GetComponent<Image>();
        Img_CheckChk.color = Color.white;

        Image Img_BgChk = Item_Character[Set_CharNum].GetComponent<Image>();
        Img_BgChk.color = new Color32(255, 255, 255, 160);

        // Selecting a character marks it as seen, which clears its "new" badge on the NewCharCheck
        // call that follows.
        if (PuchaceInt != 1)
        {
            PlayerPrefs.SetInt(PuchaceString, 1);
            PlayerPrefs.Save();
        }

        NewCharCheck();

        Singleton<CharColorCtrl>.Instance.ColorSet();
    }


    /// <summary>
    /// Fills the lock popup for character i with one progress requirement and an ad-unlock line in
    /// the saved language (0 to 5); any other language number leaves the earlier text in place.
    /// </summary>
    void LabelLockCheck(int i)
    {
        PlayerPrefsGet();
        AdsWatchCheck();

        // Each of the four blocks applies only when exactly one threshold is above zero; if a
        // character has several nonzero thresholds, none of them runs and the progress label and
        // gauge keep their previous values.
        if (GlobalData.BestScore[i] > 0 && GlobalData.StageLv[i] == 0 && GlobalData.TotalScore[i] == 0 && GlobalData.PlayDayTime[i] == 0)
        {
            if (SelectedLanguageNum == 0)
            {
                Text_LabelLock.text = "Get [" + GlobalData.BestScore[i] + "] Points";
            }
            if (SelectedLanguageNum == 1)
            {
                Text_LabelLock.text = "[" + GlobalData.BestScore[i] + "]점 획득";
            }
            if (SelectedLanguageNum == 2)
            {
                Text_LabelLock.text = "[" + GlobalData.BestScore[i] + "]点スコアを\n獲得しよう。";
            }
            if (SelectedLanguageNum == 3)
            {
                Text_LabelLock.text = "Erhalte [" + GlobalData.BestScore[i] + "] Punkte";
            }
            if (SelectedLanguageNum == 4)
            {
                Text_LabelLock.text = "獲得[" + GlobalData.BestScore[i] + "]分";
            }
            if (SelectedLanguageNum == 5)
            {
                Text_LabelLock.text = "获得[" + GlobalData.BestScore[i] + "]分";
            }
            Text_LockCount.text = _BestScore.ToString() + "/" + GlobalData.BestScore[i];

            // Gauge is a percentage, e.g. a best score of 150 against a required 300 gives
            // 150*100/300 = 50.
            LockGageValue = (_BestScore * 100f) / GlobalData.BestScore[i];
            LockGageBar.value = LockGageValue;
        }

        if (GlobalData.BestScore[i] == 0 && GlobalData.StageLv[i] > 0 && GlobalData.TotalScore[i] == 0 && GlobalData.PlayDayTime[i] == 0)
        {
            if (SelectedLanguageNum == 0)
            {
                Text_LabelLock.text = "Clear Level [" + GlobalData.StageLv[i] + "]";
            }
            if (SelectedLanguageNum == 1)
            {
                Text_LabelLock.text = "레벨 [" + GlobalData.StageLv[i] + "] 클리어";
            }
            if (SelectedLanguageNum == 2)
            {
                Text_LabelLock.text = "レベル[" + GlobalData.StageLv[i] + "]に到達しよう。";
            }
            if (SelectedLanguageNum == 3)
            {
                Text_LabelLock.text = "Absolviere Stufe [" + GlobalData.StageLv[i] + "]";
            }
            if (SelectedLanguageNum == 4)
            {
                Text_LabelLock.text = "升級至[" + GlobalData.StageLv[i] + "]級";
            }
            if (SelectedLanguageNum == 5)
            {
                Text_LabelLock.text = "升级至[" + GlobalData.StageLv[i] + "]级";
            }
            Text_LockCount.text = _StageLv.ToString() + "/" + GlobalData.StageLv[i];

            LockGageValue = (_StageLv * 100f) / GlobalData.StageLv[i];
            LockGageBar.value = LockGageValue;
        }

        if (GlobalData.BestScore[i] == 0 && GlobalData.StageLv[i] == 0 && GlobalData.TotalScore[i] > 0 && GlobalData.PlayDayTime[i] == 0)
        {
            if (SelectedLanguageNum == 0)
            {
                Text_LabelLock.text = "Accumulate [" + GlobalData.TotalScore[i] + "]\nTotal Points";
            }
            if (SelectedLanguageNum == 1)
            {
                Text_LabelLock.text = "누적 점수 [" + GlobalData.TotalScore[i] + "]점 획득";
            }
            if (SelectedLanguageNum == 2)
            {
                Text_LabelLock.text = "[" + GlobalData.TotalScore[i] + "]点の\nトータルスコアに到達しよう。";
            }
            if (SelectedLanguageNum == 3)
            {
                Text_LabelLock.text = "Sammle insg.\n[" + GlobalData.TotalScore[i] + "] Punkte";
            }
            if (SelectedLanguageNum == 4)
            {
                Text_LabelLock.text = "請獲得累計分數[" + GlobalData.TotalScore[i] + "]";
            }
            if (SelectedLanguageNum == 5)
            {
                Text_LabelLock.text = "请获得累计分数[" + GlobalData.TotalScore[i] + "]";
            }
            Text_LockCount.text = _TotalScore.ToString() + "/" + GlobalData.TotalScore[i];

            LockGageValue = (_TotalScore * 100f) / GlobalData.TotalScore[i];
            LockGageBar.value = LockGageValue;
        }


        if (GlobalData.BestScore[i] == 0 && GlobalData.StageLv[i] == 0 && GlobalData.TotalScore[i] == 0 && GlobalData.PlayDayTime[i] > 0)
        {
            if (SelectedLanguageNum == 0)
            {
                // _TitleTxt is indexed by language number, so it needs at least six entries for
                // this block.
                Text_LabelLock.text = "Play [" + _TitleTxt[0] + "]\n[" + GlobalData.PlayDayTime[i] + "] days in a Row";
            }
            if (SelectedLanguageNum == 1)
            {
                Text_LabelLock.text = "[" + _TitleTxt[1] + "]을\n[" + GlobalData.PlayDayTime[i] + "]일 연속 플레이 ";
            }
            if (SelectedLanguageNum == 2)
            {
                Text_LabelLock.text = "[" + _TitleTxt[2] + "]を\n[" + GlobalData.PlayDayTime[i] + "]日連続でプレイしよう。";
            }
            if (SelectedLanguageNum == 3)
            {
                Text_LabelLock.text = "Spiele [" + _TitleTxt[3] + "] an [" + GlobalData.PlayDayTime[i] + "]\naufeinanderfolgenden Tagen";
            }
            if (SelectedLanguageNum == 4)
            {
                Text_LabelLock.text = "請連續[" + GlobalData.PlayDayTime[i] + "]天登陸\n[" + _TitleTxt[4] + "]";
            }
            if (SelectedLanguageNum == 5)
            {
                Text_LabelLock.text = "请连续[" + GlobalData.PlayDayTime[i] + "]天登陆\n[" + _TitleTxt[5] + "]";
            }
            Text_LockCount.text = _PlayDayTime.ToString() + "/" + GlobalData.PlayDayTime[i];

            LockGageValue = (_PlayDayTime * 100f) / GlobalData.PlayDayTime[i];
            LockGageBar.value = LockGageValue;
        }


        if (SelectedLanguageNum == 0)
        {
            // The ad label depends on _CharNum rather than i; the two are equal when called from
            // PuchaseCheck. A required count of 0 or less sets no ad text.
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "Watch an ad to unlock";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "Watch ad(s) to unlock";
            }
        }
        if (SelectedLanguageNum == 1)
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "광고 보고 잠금 해제";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "광고 보고 잠금 해제";
            }
        }
        if (SelectedLanguageNum == 2)
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "広告の視聴でアンロック。";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "広告の視聴でアンロック";
            }
        }
        if (SelectedLanguageNum == 3)
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "Per Werbeclip freischalten";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "Per Werbeclip freischalten";
            }
        }
        if (SelectedLanguageNum == 4)
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "廣告結束後解鎖";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "廣告結束後解鎖";
            }
        }
        if (SelectedLanguageNum == 5)
        {
            if (GlobalData.WatchAds[_CharNum] == 1)
            {
                Text_LabelAdsLock.text = "广告结束后解锁";
            }
            if (GlobalData.WatchAds[_CharNum] > 1)
            {
                Text_LabelAdsLock.text = "广告结束后解锁";
            }
        }
    }


    /// <summary>
    /// Closes the lock popup and clears the flag that marks it as open.
    /// </summary>
    public void LockBoxExitGo()
    {
        LockBox.SetActive(false);
        GlobalData.IsCharWinPopUpOpen = false;
    }

    /// <summary>
    /// Starts a rewarded video; when ADXCtrl reports it could not play one, the no-reward popup is
    /// shown instead and IsContinueAdsView is set to false.
    /// </summary>
    public void PlayAdsGo()
    {
        if (!Singleton<ADXCtrl>.Instance.PlayRewardedVideoCharUnLock())
        {
            GlobalData.IsContinueAdsView = false;
            Singleton<UICtrl>.Instance.NoRewardAVPopUpGo();
            Debug.Log("팝업 나오고 OK 누르면 ReviveSkip() 호출");
        }
    }

    /// <summary>
    /// Records one watched ad for _CharNum and unlocks the character once the required count is
    /// reached.
    /// </summary>
    public void PlayAdsGetChar()
    {
        string WatchAdsCountStr = "AdsCount" + _CharNum;
        WatchAdsCount = PlayerPrefs.GetInt(WatchAdsCountStr);
        WatchAdsCount += 1;
        // The stored count is capped at the requirement, e.g. with 3 required a stored 3 becomes 4
        // and is cut back to 3.
        if (WatchAdsCount >= GlobalData.WatchAds[_CharNum])
        {
            WatchAdsCount = GlobalData.WatchAds[_CharNum];
        }
        PlayerPrefs.SetInt(WatchAdsCountStr, WatchAdsCount);
        PlayerPrefs.Save();

        // The ad gauge is refreshed from the value just saved, so it shows the new count even
        // while the popup stays open.
        AdsWatchCheck();

        if (WatchAdsCount >= GlobalData.WatchAds[_CharNum])
        {
            LockBox.SetActive(false);
            GlobalData.IsCharWinPopUpOpen = false;

            // Rebuilding the screen shows the newly unlocked character, but the saved selection
            // stays unchanged until the player taps it.
            Start_Setting();
        }

    }

    /// <summary>
    /// Reads the ad count for _CharNum from PlayerPrefs and updates the ad gauge and counter, e.g.
    /// 1 of 3 gives 33.33 and the text "1 / 3".
    /// </summary>
    void AdsWatchCheck()
    {
        string WatchAdsCountStr = "AdsCount" + _CharNum;
        WatchAdsCount = PlayerPrefs.GetInt(WatchAdsCountStr);

        AdsLockGageValue = (WatchAdsCount * 100f) / GlobalData.WatchAds[_CharNum];
        AdsLockGageBar.value = AdsLockGageValue;
        Text_AdsLockCount.text = WatchAdsCount + " / " + GlobalData.WatchAds[_CharNum];
    }
}
