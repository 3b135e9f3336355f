/*
 * Moves the character one JumpDist step per press during play: along x, or along z when
 * GlobalData.IsHMove is false. GlobalData.isJump blocks a new jump until the last one lands, and
 * each landing is rounded into CurCharPos. A Mon-tagged trigger during play and outside fever
 * stops play, vibrates when VIBRATE is 0 and hands over to UICtrl.ReviveCheck. ReviveCharSetting
 * later returns the character to CurCharPos.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The player's character: a tap during play jumps one step along the travel axis, and a monster
/// touched outside fever ends the run.
/// </summary>
public class CharCtrl : Singleton<CharCtrl>
{
    public float JumpDist;
    public float JumpTime;

    void Start()
    {
        GlobalData.isJump = false;
        GlobalData.CurCharPos = (int)Mathf.Round(GlobalData.IsHMove ? transform.position.x : transform.position.z);
    }

    void Update()
    {
        if (GlobalData.PlayGameBool && !GlobalData.isJump && Input.GetMouseButtonDown(0))
        {
            Singleton<UICtrl>.Instance.GameStartTouchOff(false);
            StartCoroutine(JumpGo());
        }
    }

    IEnumerator JumpGo()
    {
        GlobalData.isJump = true;
        Vector3 StartPos = transform.position;
        Vector3 EndPos = StartPos + (GlobalData.IsHMove ? new Vector3(JumpDist, 0, 0) : new Vector3(0, 0, JumpDist));
        float JumpCount = 0;
        // JumpCount grows by deltaTime / JumpTime, so with 0.15 at 60 frames per second a jump
        // lasts about 9 frames. Lerp clamps the last step to EndPos.
        while (JumpCount < 1)
        {
            JumpCount += Time.deltaTime / JumpTime;
            transform.position = Vector3.Lerp(StartPos, EndPos, JumpCount);
            yield return null;
        }
        GlobalData.isJump = false;
        // 착지 위치는 부활 위치로 쓴다
        GlobalData.CurCharPos = (int)Mathf.Round(GlobalData.IsHMove ? EndPos.x : EndPos.z);
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Mon" && !GlobalData.isFeverOn && GlobalData.PlayGameBool)
        {
            GlobalData.PlayGameBool = false;
            if (PlayerPrefs.GetInt("VIBRATE") == 0)
            {
                Handheld.Vibrate();
            }
            GlobalData.FirstGameOverBool = true;
            Singleton<UICtrl>.Instance.ReviveCheck();
        }
    }

    public void ReviveCharSetting()
    {
        GlobalData.isJump = false;
        transform.position = GlobalData.IsHMove ? new Vector3(GlobalData.CurCharPos, 0, 0) : new Vector3(0, 0, GlobalData.CurCharPos);
    }
}
