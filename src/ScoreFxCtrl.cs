/*
 * Spawns floating feedback objects for scoring: FxComboSet plays a pickup sound whose pitch and
 * volume grow with the combo step, then outside the lobby spawns either a fixed prefab per step or
 * a shared text prefab tinted and labelled with a localized word for that step. FxStepPoint spawns
 * a prefab showing the points earned. Both place the spawned object at a given world position plus
 * an inspector offset and rotation, and both use the language index read at Start to pick the font
 * and material.
 */
using Holoville.HOTween;
using UnityEngine;

public class ScoreFxCtrl : Singleton<ScoreFxCtrl>
{
    [Header("폰트FX 사용")]
    public bool IsUseLocalCombo;
    [Header("폰트변환FX 사용")]
    public bool IsUseLocalFontCombo;
    [Header("폰트고정 Fx")]
    public GameObject[] FXCombo;
    [Header("폰트변환 Fx")]
    public GameObject FXStep;
    private TextMesh FXStepTxt;
    [Header("FxComboSet 생성위치보정")]
    public Vector3 FxComboSetPos;
    public Vector3 FxComboSetRot;
    [Header("FxStepPoint 생성위치보정")]
    public Vector3 FxStepPointPos;
    public Vector3 FxStepPointRot;
    [Header("ScoreText Fx")]
    public GameObject FXStepPoint;
    private TextMesh StepPointTxt;
    public Color[] FXStepText;
    public Color[] FXStepColor;
    private int SelectedLanguageNum;
    [Header("언어별 폰트 적용")]
    public Font[] Fonts;
    public Material[] FontMats;

    void Start()
    {
        // Read once here, so later calls keep using this index even if the stored value changes.
        SelectedLanguageNum = PlayerPrefs.GetInt("LanguageNum");
    }

    public void FxComboSet(int _Step, Vector3 _ItemPos)
    {
        // Steps count from 1 and are capped at index 5, so step 3 gives index 2 and step 9 gives
        // index 5.
        int i = _Step - 1;
        if (i >= 5)
        {
            i = 5;
        }

        if (!GlobalData.isFeverOn)
        {
            // Index 2 gives pitch 0.5 and volume 0.8, while the cap gives pitch 0.8 and volume
            // 1.25.
            float _Pitch = 0.3f + (i * 0.1f);
            float _Volume = 0.5f + (i * 0.15f);
            Singleton<SoundMgr>.Instance.PlaySoundSFX("PointGet", _Pitch, _Volume);
        }

        if ((IsUseLocalCombo == false) && (GlobalData.IsLobby == false))
        {
            // A further clamp, so a shorter prefab array reuses its last entry.
            if (i >= FXCombo.Length)
            {
                i = FXCombo.Length - 1;
            }
            GameObject FxCombo = Instantiate(FXCombo[i], transform.position, Quaternion.identity);
            FxCombo.transform.position = _ItemPos + FxComboSetPos;
            FxCombo.transform.rotation = Quaternion.Euler(FxComboSetRot);
        }

        if ((IsUseLocalCombo == true) && (GlobalData.IsLobby == false))
        {
            GameObject FxCombo = Instantiate(FXStep, transform.position, Quaternion.identity);
            FxCombo.transform.position = _ItemPos + FxComboSetPos;
            FxCombo.transform.rotation = Quaternion.Euler(FxComboSetRot);

            // Relies on the prefab's child order, with child 1 as the background and child 0 as
            // the text.
            GameObject Background = FxCombo.transform.GetChild(1).gameObject;
            Renderer Backrenderer = Background.GetComponent<Renderer>();
            Backrenderer.material.color = FXStepColor[0];
            GameObject FontTxt = FxCombo.transform.GetChild(0).gameObject;
            FXStepTxt = FontTxt.GetComponent<TextMesh>();
            if (IsUseLocalFontCombo == true)
            {
                FXStepTxt.font = Fonts[SelectedLanguageNum];
                FXStepTxt.GetComponent<MeshRenderer>().material = FontMats[SelectedLanguageNum];
            }
            // This branch has no array clamp, so the colour arrays need an entry for each index up
            // to 5.
            FXStepTxt.color = FXStepText[i];
            Backrenderer.material.color = FXStepColor[i];

            if (i == 0)
                FXStepTxt.text = LocalizeData.CoolLocal[SelectedLanguageNum];
            if (i == 1)
                FXStepTxt.text = LocalizeData.GreatLocal[SelectedLanguageNum];
            if (i == 2)
                FXStepTxt.text = LocalizeData.AwesomeLocal[SelectedLanguageNum];
            if (i == 3)
                FXStepTxt.text = LocalizeData.AmazingLocal[SelectedLanguageNum];
            if (i == 4)
                FXStepTxt.text = LocalizeData.FantasticLocal[SelectedLanguageNum];
            if (i == 5)
                FXStepTxt.text = LocalizeData.MarvelousLocal[SelectedLanguageNum];
        }
    }

    public void FxStepPoint(int _Point, Vector3 _ScorePos)
    {
        // Zero or negative points spawn nothing.
        if (_Point > 0)
        {
            GameObject FxCombo = Instantiate(FXStepPoint, transform.position, Quaternion.identity);
            FxCombo.transform.position = _ScorePos + FxStepPointPos;
            FxCombo.transform.rotation = Quaternion.Euler(FxStepPointRot);
            GameObject FontTxt = FxCombo.transform.GetChild(0).gameObject;
            StepPointTxt = FontTxt.GetComponent<TextMesh>();
            if (IsUseLocalFontCombo == true)
            {
                StepPointTxt.font = Fonts[SelectedLanguageNum];
                StepPointTxt.GetComponent<MeshRenderer>().material = FontMats[SelectedLanguageNum];
            }
            StepPointTxt.text = _Point.ToString();
        }
    }

}
