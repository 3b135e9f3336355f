using UnityEngine;
using UnityEngine.UI;

public class UISpriteCtrl : MonoBehaviour
{
    public GameObject   TitleLogoImgObje;
    public Sprite[]     TitleLogoImg;


    public GameObject[] ImageObje;
   

    public Sprite[]     IosImg;
    public Sprite[]     AndroidImg;


    // Start is called before the first frame update
    void Awake()
    {
         
      
#if UNITY_ANDROID 
        for(int i=0; i < ImageObje.Length;i++)
        { 
            ImageObje[i].GetComponent<Image>().sprite = AndroidImg[i];
        } 
#elif UNITY_IPHONE
        for(int i=0; i < ImageObje.Length;i++)
        { 
            ImageObje[i].GetComponent<Image>().sprite = IosImg[i];
        } 
#endif
    }
    
    private void Start() {
        
        int LogoState =  PlayerPrefs.GetInt("LanguageNum");
        TitleLogoImgObje.GetComponent<Image>().sprite = TitleLogoImg[LogoState];
    }
}
