/*
 * Chooses the UI language, stores it in PlayerPrefs and writes the localized strings, and
 * optionally one font per language, into the scene's Text components. A language is known both by
 * a SystemLanguage-style name, such as Korean, and by an index from 0 to 5. The index picks the
 * entry in LanguageType, ChangeLanguage and the LocalizeData string arrays, so all of them must
 * keep the same order. Awake resolves the language and fills the texts, Start highlights the
 * matching button, and SelectLanguageNum moves the highlight as the player picks. LanguageSet then
 * either closes the window or saves the choice and reloads the Main scene, whose next Awake
 * applies it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LocalizeCtrl : Singleton<LocalizeCtrl>
{
    [Header("언어별 폰트 적용")]
    public bool MultiFont;
    [Header("언어별 폰트 적용")]
    public Font CommonFont;
    public Font KoreanFont;
    public Font JapaneseFont;
    public Font GermanFont;
    public Font ChineseTraditionalFont;
    public Font ChineseSimplifiedFont;
    /// <summary>
    /// Font picked by FontSetUp for the current index; it stays unassigned if the index is outside
    /// 0 to 5.
    /// </summary>
    Font SetFont;

    /// <summary>
    /// Language name as it was when the scene loaded; LanguageSet compares SelectedLanguage against
    /// it to decide whether a reload is needed.
    /// </summary>
    string StartLanguage;
    string SelectedLanguage;
    int SelectedLanguageNum;
    string DeviceLanguage;
    
    /// <summary>
    /// One button per language, in index order; each needs an Image on itself and a check-mark
    /// Image as its second child.
    /// </summary>
    public GameObject [] LanguageBtn;

    public Text ChangeLanguagePopUpText;

    public Text Text_LanguageBtn;
    public Text Text_Start;
    public Text Text_ContinueStart;
    public Text Text_Fever;
    public Text Text_Tutorial;
    public Text Text_Continue;
    public Text Text_Nothanks;
    public Text Text_Retry;
    public Text Text_Or;

    public Text Text_DeviceLanguage;



    [Header("언어변경 시 재시작 알림 문구")]
    string[] ChangeLanguage = {
        "<color=#ffa500ff>Restart the game\nto apply the changes.</color>",
        "<color=#ffa500ff>변경사항을 적용하려면\n게임을 재시작하세요.</color>",
        "<color=#ffa500ff>設定変更のために\n再起動が必要です。</color>",
        "<color=#ffa500ff>Zur Änderung ist ein Neustart notwendig.</color>",
        "<color=#ffa500ff>應用變更設置請重新啟動遊戲。</color>",
        "<color=#ffa500ff>为应用变更设置将重新启动游戏。</color>"
        };

    /// <summary>
    /// Names shown on the language button, indexed the same way as SelectedLanguageNum.
    /// </summary>
    string[] LanguageType = {
        "English", //0
        "한국어",  //1
        "日本語",  //2
        "Deutsch",  //3
        "繁體中文",  //4
        "简体中文"  //5
    };

    void Awake()
    {
        // GetString returns an empty string when the key has never been saved, which is how a
        // first launch is detected below.
        SelectedLanguage = PlayerPrefs.GetString("LANGUAGE");
        // SystemLanguage enum names such as English, Korean or ChineseSimplified, matching the
        // names compared below.
        DeviceLanguage = Application.systemLanguage.ToString();
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");

        // First launch: start from English and let a matching device language overwrite it, so an
        // unlisted language such as French ends as English with index 0. The result is saved at
        // once, and later launches skip this block.
        if( SelectedLanguage == (string.Empty))  //자동: 디바이스에 등록된 언어 // English//0
        {
            SelectedLanguage = "English";
            SelectedLanguageNum = 0;
            if (DeviceLanguage == "English")
            {
                SelectedLanguage = "English";
                SelectedLanguageNum = 0;
            }
            if (DeviceLanguage == "Korean")
            {
                SelectedLanguage = "Korean";
                SelectedLanguageNum = 1;
            }
            if (DeviceLanguage == "Japanese")
            {
                SelectedLanguage = "Japanese";
                SelectedLanguageNum = 2;
            }
            if (DeviceLanguage == "German")
            {
                SelectedLanguage = "German";
                SelectedLanguageNum = 3;
            }
            if (DeviceLanguage == "ChineseTraditional")
            {
                SelectedLanguage = "ChineseTraditional";
                SelectedLanguageNum = 4;
            }
            // This else pairs only with the Simplified Chinese test, so it also runs for the other
            // matched languages; the assignment after this block overwrites it anyway.
            if (DeviceLanguage == "ChineseSimplified")
            {
                SelectedLanguage = "ChineseSimplified";
                SelectedLanguageNum = 5;
            }
            else
            {
                Text_DeviceLanguage.text = "Device=else=" + DeviceLanguage + "/Select=" + SelectedLanguage;
            }

            PlayerPrefs.SetString("LANGUAGE", SelectedLanguage);
            PlayerPrefs.SetInt("LanguageNum", SelectedLanguageNum);

            PlayerPrefs.Save();

        }

        // Debug readout of the detected device language and the chosen one.
        Text_DeviceLanguage.text = "Device=" + DeviceLanguage + "/Select=" + SelectedLanguage;

        StartLanguage = SelectedLanguage;
        // Reloaded from PlayerPrefs so that on a later launch the stored index is used; on a first
        // launch it equals the value just saved.
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");

        LanguageBtnTextSet(SelectedLanguageNum);

        // Fonts are swapped only when MultiFont is ticked in the Inspector; otherwise the Text
        // components keep their scene fonts.
        if (MultiFont)
        {
            FontSetUp();
        }
    }
    private void Start()
    {
        // Highlights the stored language's button at startup; this also plays the button sound.
        SelectLanguageNum(SelectedLanguageNum);
    }

    /// <summary>
    /// Fills each localized label from the LocalizeData arrays at the given index, which must be 0
    /// to 5.
    /// </summary>
    public void LanguageBtnTextSet(int _SelectedNum)
    {
        Text_LanguageBtn.text = LanguageType[_SelectedNum];

        Text_Start.text = LocalizeData.TapStartLocal[_SelectedNum];
        Text_ContinueStart.text = LocalizeData.StartLocal[_SelectedNum];
        Text_Fever.text = LocalizeData.FeverLocal[_SelectedNum];
        Text_Tutorial.text = LocalizeData.TapStartLocal[_SelectedNum];
        Text_Continue.text = LocalizeData.ContinueLocal[_SelectedNum];
        Text_Nothanks.text = LocalizeData.NothanksLocal[_SelectedNum];
        Text_Retry.text = LocalizeData.RetryLocal[_SelectedNum];
        Text_Or.text = LocalizeData.OrLocal[_SelectedNum];
    }
    /// <summary>
    /// Changes only the name that LanguageSet compares; SelectedLanguageNum is set separately
    /// through SelectLanguageNum.
    /// </summary>
    public void SelectLanguage(string _ChooseLanguage)
    {
        SelectedLanguage = _ChooseLanguage;
    }

    private void FontSetUp()
    {
        if (SelectedLanguageNum == 0)
        {
            SetFont = CommonFont;
        }
        if (SelectedLanguageNum == 1)
        {
            SetFont = KoreanFont;
        }
        if (SelectedLanguageNum == 2)
        {
            SetFont = JapaneseFont;
        }
        if (SelectedLanguageNum == 3)
        {
            SetFont = GermanFont;
        }
        if (SelectedLanguageNum == 4)
        {
            SetFont = ChineseTraditionalFont;
        }
        if (SelectedLanguageNum == 5)
        {
            SetFont = ChineseSimplifiedFont;
        }

        // Includes inactive children, so hidden panels under the object named Canvas also get the
        // font.
        Text[] texts = GameObject.Find("Canvas").GetComponentsInChildren<Text>(true);
        foreach (Text text in texts)
        {
            text.font = SetFont;
        }
    }

    /// <summary>
    /// Records the picked index and redraws the buttons: every one is reset to the dark background
    /// with a fully transparent check mark, then the chosen one gets the light background and an
    /// opaque check. _SelectedNum must be a valid index into LanguageBtn.
    /// </summary>
    public void SelectLanguageNum(int _SelectedNum)
    {
        SoundMgr.Instance.PlaySound("BtnB");
        
        SelectedLanguageNum = _SelectedNum;

        for (int i = 0; i < LanguageBtn.Length; i++)
        {
            GameObject CheckImg = LanguageBtn[i].transform.GetChild(1).gameObject;
            Image BGImg = LanguageBtn[i].GetComponent<Image>();
            BGImg.color = new Color32(50, 51, 123, 255);
            Image Img = CheckImg.GetComponent<Image>();
            Img.color = new Color32(255, 255, 255, 0);
        }

        GameObject CheckImgSelect = LanguageBtn[_SelectedNum].transform.GetChild(1).gameObject;
        Image BGImgSel = LanguageBtn[_SelectedNum].GetComponent<Image>();
        BGImgSel.color = new Color32(123, 197, 255, 255);
        Image ImgSel = CheckImgSelect.GetComponent<Image>();
        ImgSel.color = new Color32(255, 255, 255, 255);
    }
    public void LanguageSet()
    {
        // A different name means a language change: the restart notice is shown in the newly
        // selected language, then the choice is saved and the scene reloaded. An unchanged name
        // just closes the selection window.
        if (StartLanguage != SelectedLanguage)
        {
            ChangeLanguagePopUpText.text = ChangeLanguage[SelectedLanguageNum];
            ChangeLanguageGo();
        }
        else if (StartLanguage == SelectedLanguage)
        {
            UICtrl.Instance.SelectLanguageWinOpen(false);
        }
    }

    /// <summary>
    /// Persists both the name and the index, then reloads Main, where Awake finds a non-empty
    /// LANGUAGE and applies it.
    /// </summary>
    public void ChangeLanguageGo()
    {
        PlayerPrefs.SetString("LANGUAGE", SelectedLanguage);
        PlayerPrefs.SetInt("LanguageNum", SelectedLanguageNum);

        PlayerPrefs.Save();

        SceneManager.LoadScene("Main");
    }

}
