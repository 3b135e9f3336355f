/*
 * Scrolls the renderer's main texture sideways. With IsAutoOffSet it scrolls all the time at
 * ScrollSpeed. Otherwise each time GlobalData.isJump is seen it moves by OffSetDist, easing to the
 * target over about a sixth of a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UVAnimCtrl : MonoBehaviour
{
    public bool  IsAutoOffSet;
    bool IsOffSetGo; 
    Renderer ThisR;
    public float ScrollSpeed;
    public float OffSetDist;
    float OffSet;
    float OffSetCompleteTime;
    float OffSetGoTime;
    float OffSetStart;
    float OffSetEnd;

    // Start is called before the first frame update
    void Start()
    {
        ThisR = GetComponent<Renderer>();

        OffSetStart = 0;
        IsOffSetGo = false;
    }

    // Update is called once per frame
    void Update()
    {
        //자동 오프셋
        if(IsAutoOffSet)
        {
        OffSet = Time.time * ScrollSpeed;
        ThisR.material.SetTextureOffset("_MainTex", new Vector2(OffSet, 0));
        }

        // A new step starts only after the last one ends, so a jump flag that stays true chains
        // steps one after another.
        if ( !IsAutoOffSet && GlobalData.isJump && !IsOffSetGo) {
            OffSetGoTime = Time.time;
            OffSetEnd = OffSet + OffSetDist;
            IsOffSetGo = true;
        }

        if (IsOffSetGo)
        {
         

         // Progress goes from 0 to 1 in 1/6 s. Mathf.Lerp clamps it, so a late frame lands exactly
         // on OffSetEnd.
         OffSetCompleteTime = (Time.time - OffSetGoTime) * 6;

            //빠르게 날아가고 목표지점에서 딱 멈춤
            OffSet = Mathf.Lerp(OffSetStart, OffSetEnd , OffSetCompleteTime);
            ThisR.material.SetTextureOffset("_MainTex", new Vector2(OffSet, 0));
            if (OffSetCompleteTime >= 1)
            {
                OffSetCompleteTime = 1; 
                // The next step starts from where this one stopped.
                OffSetStart = OffSetEnd;
                IsOffSetGo = false;
                
            }
        }
    }
}
