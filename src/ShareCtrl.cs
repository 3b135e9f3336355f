/*
 * Both public methods play the "BtnA" button sound and then act. ShareText hands the Android
 * address string to GeneralShare's shareText, and OpenFaceBookPageURL opens the Facebook page
 * field through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using static UnityEngine.GraphicsBuffer;
using UnityEngine.SocialPlatforms.Impl;

public class ShareCtrl : Singleton<ShareCtrl>
{
    [Header("링크=주소")] 
    public string AdressAndroid;    //구글 플레이 스토어 ID
    [Header("IOS 링크=주소")] 
    public string AdressIOS;        //애플 앱스토어 URL
    [Header("(FaceBook Page URL")] 
    public string FaceBookPage;     //페이스북 페이지 URL


    private string SelectedLanguage;

    public void ShareText()
    {
        Singleton<SoundMgr>.Instance.PlaySound("BtnA");
        Singleton<GeneralShare>.Instance.shareText(AdressAndroid);
    }

    public void OpenFaceBookPageURL()
    {
        Singleton<SoundMgr>.Instance.PlaySound("BtnA");
        Application.OpenURL(FaceBookPage);
    }

}
