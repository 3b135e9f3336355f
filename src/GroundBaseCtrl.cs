using UnityEngine;

/// <summary>
/// Lays out every ground piece along X from the origin; with SetDist 10 and four pieces they land
/// at 0, 10, 20 and 30, with Y and Z set to 0.
/// </summary>
public class GroundBaseCtrl : MonoBehaviour
{
    //Ground全体
    public GameObject[] GroundProp;
    private int SetCount;
    public float SetDist;
    private Vector3 ThisPosition;

    // Start is called before the first frame update
    void Start()
    {
        //地面の配置：開始時
        GroundSetting();
    }

    //地面の配置処理
    public void GroundSetting()
    {
        //地面の個数を取得しておく。
        SetCount = GroundProp.Length;

        //地面の個数だけ、地面を有効にして並べる
        for (int i = 0; i < SetCount; i++)
        {
            //地面を有効化
            GroundProp[i].SetActive(true);
            //i個目の地面を、SetDistの間隔でX方向に配置する
            GroundProp[i].transform.position = new Vector3(i * SetDist, 0.0f, 0.0f);
        }

    }


}
