using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the fever gauge; a full gauge starts fever, which shows the explosion around the character
/// and ends after FeverTime seconds.
/// </summary>
public class FeverCtrl : Singleton<FeverCtrl>
{
    public Image FeverGage;
    public int FeverMax;
    public float FeverTime;
    public GameObject Explosion;
    public AudioSource BGM;

    int FeverValue;

    void Start()
    {
        FeverEnd();
    }

    public void FeverCheck(int _AddFever)
    {
        if (GlobalData.isFeverOn)
        {
            return;
        }
        FeverValue += _AddFever;
        FeverGage.fillAmount = (float)FeverValue / FeverMax;

        if (FeverValue >= FeverMax)
        {
            GlobalData.isFeverOn = true;
            Singleton<UICtrl>.Instance.Fever(true);
            Explosion.SetActive(true);
            Invoke("FeverEnd", FeverTime);
        }
    }

    void FeverEnd()
    {
        GlobalData.isFeverOn = false;
        FeverValue = 0;
        FeverGage.fillAmount = 0;
        Singleton<UICtrl>.Instance.Fever(false);
        Explosion.SetActive(false);
    }

    public void BGMSet(float _Volume)
    {
        BGM.volume = _Volume;
    }
}
