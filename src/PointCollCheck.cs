/*
 * Makes one level object, chosen by the Inspector flags as point, fever item, monster, wall or
 * ground, react when the player or an explosion touches it. Update tracks how far the object lies
 * ahead of the character along the current movement axis. It re-arms the object once that gap is
 * at least GlobalData.WallSetDist, and for walls it triggers the Set animation once the character
 * comes closer. Trigger and collision contacts both go to CollisionCheck, which grades non-ground
 * hits by distance into a step from 1 to 6 and hands it to PointGetGo. PointGetGo shows the pickup
 * effect and passes the step to ScoreCtrlAddCtrl.StepTimeGet with a type string that decides the
 * reward.
 */
using UnityEngine;

public class PointCollCheck : MonoBehaviour
{
    /// <summary>
    /// The flags are independent; an object with several set runs each matching branch in
    /// PointGetGo.
    /// </summary>
    [Header("Fever/Point/mon 선택")]
    public bool IsFever;
    public bool IsPoint;
    public bool IsMon;
    public bool IsWall;
    public bool IsGround;
    Animator _Animator;
    string CollName;

    public Transform CharPos;
    public GameObject _Mesh;
    public GameObject _FXGet;

    /// <summary>
    /// Latched on the first scoring contact so that one object awards once; only ResetColl clears
    /// it.
    /// </summary>
    public bool CollCheck;
    /// <summary>
    /// Set after the one-time re-arm in Update; only the wall Set step clears it again, allowing
    /// the next re-arm.
    /// </summary>
    public bool IsResetColl;
    public bool IsSetStart;
    float Dist;
    float CollDist;

    /// <summary>
    /// Distance thresholds for the step grade: at most 2 gives 6, up to 4 gives 5, up to 6 gives 4,
    /// up to 8 gives 3, up to 10 gives 2, and beyond 10 gives 1.
    /// </summary>
    float PointLv6 = 2f;
    float PointLv5 = 4f;
    float PointLv4 = 6f;
    float PointLv3 = 8f;
    float PointLv2 = 10f;

    /// <summary>
    /// Never set, so Awake leaves _FXGet to the Inspector, where it must be assigned because
    /// ResetColl and PointGetGo use it.
    /// </summary>
    bool IsUseFxget;

    /// <summary>
    /// Fills in unassigned references: the object named Character as the distance origin and the
    /// first child as the visible mesh.
    /// </summary>
    private void Awake()
    {
        if (CharPos == null)
        {
            CharPos = GameObject.Find("Character").GetComponent<Transform>();
        }
        if (_Mesh == null)
        {
            _Mesh = transform.GetChild(0).gameObject;
        }
        if (IsUseFxget)
        {
            if (_FXGet == null)
            {
                _FXGet = transform.GetChild(1).gameObject;
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        IsResetColl = false;
        IsSetStart = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalData.IsHMove)
        {
            // Signed gap along the movement axis: positive while the object is ahead of the
            // character. If neither movement flag is set, the previous value is kept.
            CollDist = transform.position.x - CharPos.position.x;
        }
        if (GlobalData.IsVMove)
        {
            CollDist = transform.position.z - CharPos.position.z;
        }

        // Example: with WallSetDist 20, an object 25 units ahead is reset once. A wall then plays
        // Set when the gap drops below 20, and that clears IsResetColl so it can be reset again
        // later.
        if (!IsResetColl)
        {
            if (CollDist >= GlobalData.WallSetDist)
            {
                ResetColl();
                IsResetColl = true;
            }
        }
        if (GlobalData.PlayGameBool)
        {
            if (IsWall && !IsSetStart)
            {
                if (CollDist < GlobalData.WallSetDist)
                {
                    _Animator = GetComponent<Animator>();
                    _Animator.SetTrigger("Set");
                    IsSetStart = true;
                    IsResetColl = false;
                }
            }
        }
    }
    /// <summary>
    /// Restores the object to its untouched state: mesh shown, effect hidden, collider enabled and
    /// scoring latch cleared. Walls also get the Start trigger and have _Animator fetched here,
    /// which the wall branch of PointGetGo relies on.
    /// </summary>
    public void ResetColl()
    {
        CollCheck = false;
        IsSetStart = false;
        _Mesh.SetActive(true);
        _FXGet.SetActive(false);

        Collider coll = GetComponent<Collider>();
        coll.enabled = true;

        if (IsWall)
        {
            _Animator = GetComponent<Animator>();
            _Animator.SetTrigger("Start");
        }
    }
    /// <summary>
    /// Trigger and physical contacts are handled the same way, through the other object's tag.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        CollName = coll.gameObject.tag;

        CollisionCheck(CollName);
    }
    private void OnCollisionEnter(Collision collision)
    {
        CollName = collision.gameObject.tag;

        CollisionCheck(CollName);
    }
    /// <summary>
    /// Only runs while a game is in progress. Ground pieces just bounce; other objects score only
    /// for the Player or Explosion tags. Example: an explosion 5 units from the character falls in
    /// the 4 to 6 band and gives step 4.
    /// </summary>
    void CollisionCheck(string _CollName)
    {
        if (GlobalData.PlayGameBool)
        {
            if (IsGround)
            {
                _Animator = GetComponent<Animator>();
                _Animator.SetTrigger("Bouncing");
            }
            if (!IsGround)
            {
                if (_CollName == "Player")
                {
                    if (!CollCheck)
                    {
                        // Straight-line distance from the character, not the axis gap used in
                        // Update.
                        Dist = Vector3.Distance(CharPos.position, transform.position);

                        if (Dist <= PointLv6)
                        {
                            PointGetGo(6, _CollName);
                        }
                        if (Dist > PointLv6 && Dist <= PointLv5)
                        {
                            PointGetGo(5, _CollName);
                        }
                        if (Dist > PointLv5 && Dist <= PointLv4)
                        {
                            PointGetGo(4, _CollName);
                        }
                        if (Dist > PointLv4 && Dist <= PointLv3)
                        {
                            PointGetGo(3, _CollName);
                        }
                        if (Dist > PointLv3 && Dist <= PointLv2)
                        {
                            PointGetGo(2, _CollName);
                        }
                        if (Dist > PointLv2)
                        {
                            PointGetGo(1, _CollName);
                        }

                        CollCheck = true;
                    }
                }
                if (_CollName == "Explosion")
                {
                    if (!CollCheck)
                    {
                        Dist = Vector3.Distance(CharPos.position, transform.position);

                        if (Dist <= PointLv6)
                        {
                            PointGetGo(6, _CollName);
                        }
                        if (Dist > PointLv6 && Dist <= PointLv5)
                        {
                            PointGetGo(5, _CollName);
                        }
                        if (Dist > PointLv5 && Dist <= PointLv4)
                        {
                            PointGetGo(4, _CollName);
                        }
                        if (Dist > PointLv4 && Dist <= PointLv3)
                        {
                            PointGetGo(3, _CollName);
                        }
                        if (Dist > PointLv3 && Dist <= PointLv2)
                        {
                            PointGetGo(2, _CollName);
                        }
                        if (Dist > PointLv2)
                        {
                            PointGetGo(1, _CollName);
                        }

                        CollCheck = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Applies the effect of a graded hit. Points only add score outside fever; during fever they
    /// only play a sound unless an explosion hit them. Fever items either fill the gauge fully
    /// (10000) or award by step, and during fever they give FeverEx score. Monsters award only
    /// during fever.
    /// </summary>
    void PointGetGo(int _DistStep, string _CollName)
    {
        if (GlobalData.PlayGameBool)
        {
            if (IsPoint)
            {
                _Mesh.SetActive(false);
                _FXGet.SetActive(true);
                if (GlobalData.isFeverOn)
                {
                    if (_CollName != "Explosion")
                    {
                        SoundMgr.Instance.PlaySoundSFX("PointGet", 0.8f, 1.4f);
                    }
                }
                if (!GlobalData.isFeverOn)
                {
                    ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "Point", transform.position);
                }
            }
            if (IsFever)
            {
                _Mesh.SetActive(false);
                _FXGet.SetActive(true);
                if (!GlobalData.isFeverOn)
                {
                    if (GlobalData.IsUseMaxFeverItem)
                    {
                        FeverCtrl.Instance.FeverCheck(10000);
                    }
                    if (!GlobalData.IsUseMaxFeverItem)
                    {
                        ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "Fever", transform.position);
                    }
                }
                if (GlobalData.isFeverOn)
                {
                    ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "FeverEx", transform.position);
                }

            }
            if (IsMon)
            {
                // An explosion removes a monster and disables its collider even outside fever, but
                // no score is given then.
                if (_CollName == "Explosion")
                {
                    _Mesh.SetActive(false);
                    _FXGet.SetActive(true);

                    Collider coll = GetComponent<Collider>();
                    coll.enabled = false;
                }
                if (GlobalData.isFeverOn)
                {
                    if (CollName == "Player")
                    {
                        SoundMgr.Instance.PlaySound("Destroy");
                    }

                    _Mesh.SetActive(false);
                    _FXGet.SetActive(true);

                    Collider coll = GetComponent<Collider>();
                    coll.enabled = false;

                    ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "IsMon", transform.position);
                }
                else
                {
                    // Outside fever a monster returns here, so the wall section below is skipped
                    // for it.
                    return;
                }
            }
        }
        // The wall section runs regardless of PlayGameBool. Its triggers use the Animator cached
        // by ResetColl or the Set step in Update.
        if (IsWall)
        {
            // Outside fever the player only bounces off; during fever, and for any explosion, the
            // wall is destroyed and scored as IsWallEx.
            if (_CollName == "Player")
            {
                if (!GlobalData.isFeverOn)
                {
                    _Animator.SetTrigger("Bouncing");
                }
                if (GlobalData.isFeverOn)
                {
                    SoundMgr.Instance.PlaySound("Destroy");
                    _Animator.SetTrigger("Destroy");

                    ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "IsWallEx", transform.position);
                }
            }
            if (_CollName == "Explosion")
            {
                _Animator.SetTrigger("Destroy");
                ScoreCtrlAddCtrl.Instance.StepTimeGet(_DistStep, "IsWallEx", transform.position);
            }
        }
    }
}
