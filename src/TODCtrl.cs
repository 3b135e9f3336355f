/*
 * Eases this object toward the object named "Character" along X only, each physics step while
 * GlobalData.PlayGameBool is true. Its animation starts at a random point in its current state.
 * CharPos is looked up in Awake, before Start and FixedUpdate use it.
 */
using UnityEngine;

public class TODCtrl : MonoBehaviour
{

    public Transform CharPos;
    private Vector3 shouldPosX;

    public float timeX;

    private void Awake()
    {
        CharPos = GameObject.Find("Character").GetComponent<Transform>();
    }


    // Start is called before the first frame update
    void Start()
    {
        Animator anim = GetComponent<Animator>();
        AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);


        //引数1：アニメのステート
        //引数2：レイヤー
        //引数3：アニメの開始時間（Randomは、0~1の値 ＝　0％～100％の範囲で取ってくる）
        anim.Play(stateInfo.fullPathHash, -1, Random.Range(0.0f, 1.0f));
    }

    private void FixedUpdate()
    {
        if (GlobalData.PlayGameBool == true)
        {
            //キャラクターのX座標へ徐々に近づける
            shouldPosX = Vector3.Lerp(this.gameObject.transform.position, this.CharPos.transform.position, Time.deltaTime * timeX);
            // Only X follows the lerp, and Y and Z stay put. With timeX 5 and a 0.02 s step, t is
            // 0.1, so each step closes 10% of the remaining gap.
            this.gameObject.transform.position = new Vector3(shouldPosX.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);

        }
    }



}
