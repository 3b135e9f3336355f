/*
 * Loads the saved vibrate setting ("VIBRATE": 0 on, 1 off) on Start, shows the matching button,
 * and saves each change.
 */
using UnityEngine;


public class VibeMgr : MonoBehaviour
{

    public GameObject VibrateOnButton;
    public GameObject VibrateOffButton;

    int VibrateValue;
    // Start is called before the first frame update
    void Start()
    {
        VibrateValue = PlayerPrefs.GetInt("VIBRATE");

        if(VibrateValue == 0)
        {
            // A missing key reads as 0, so vibration starts on. This call also plays the "BtnA"
            // sound.
            VibrateOn(true);
        }
        if (VibrateValue == 1)
        {
            VibrateOn(false);
        }

    }

    public  void VibrateOn(bool _OnOff)
    {
        Singleton<SoundMgr>.Instance.PlaySound("BtnA");

        VibrateOnButton.SetActive(_OnOff);
        VibrateOffButton.SetActive(!_OnOff);

        if (_OnOff)
        {VibrateValue = 0;}

        if (!_OnOff)
        {VibrateValue = 1;}

        PlayerPrefs.SetInt("VIBRATE", VibrateValue);
        PlayerPrefs.Save();
    }
}
