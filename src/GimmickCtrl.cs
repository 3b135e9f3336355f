using UnityEngine;

/// <summary>
/// Lays the item boxes out ahead of the character, BoxDist apart, and moves a box that falls
/// behind ahead of the others again.
/// </summary>
public class GimmickCtrl : Singleton<GimmickCtrl>
{
    public GameObject[] GimmickBox;
    public float BoxDist;
    Transform CharPos;

    void Awake()
    {
        CharPos = GameObject.Find("Character").transform;
    }

    public void StartGimmickBoxSet()
    {
        for (int i = 0; i < GimmickBox.Length; i++)
        {
            BoxSet(GimmickBox[i], GlobalData.CurCharPos + i * BoxDist);
        }
    }

    void Update()
    {
        for (int i = 0; i < GimmickBox.Length; i++)
        {
            float BoxPos = GimmickBox[i].transform.position.x;
            if (BoxPos + BoxDist < CharPos.position.x)
            {
                BoxSet(GimmickBox[i], BoxPos + GimmickBox.Length * BoxDist);
            }
        }
    }

    void BoxSet(GameObject _Box, float _Pos)
    {
        _Box.SetActive(true);
        _Box.transform.position = new Vector3(_Pos, 0, 0);
        // PointCollCheck re-arms each item once it sees it WallSetDist ahead.
        foreach (PointCollCheck Item in _Box.GetComponentsInChildren<PointCollCheck>(true))
        {
            Item.IsResetColl = false;
        }
    }
}
