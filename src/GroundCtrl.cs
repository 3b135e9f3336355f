using UnityEngine;

/// <summary>
/// Ground that can also be laid out again from the revive point.
/// </summary>
public class GroundCtrl : GroundBaseCtrl
{
    public void ReviveGroundSetting()
    {
        GroundSetting();
        for (int i = 0; i < GroundProp.Length; i++)
        {
            GroundProp[i].transform.position += new Vector3(GlobalData.CurCharPos, 0.0f, 0.0f);
        }
    }
}
