/*
 * Keeps a decaying combo meter and turns each hit reported by PointCollCheck into score or fever.
 * Every StepTimeGet call adds StepSetTime to StepTime, and Update drains StepTime at
 * StepReduceTime per second. Their ratio gives a combo count, capped at 6, that drives three
 * particle systems and, depending on GlobalData flags, the reward size. The type string chooses
 * the reward: each type calls ScoreCtrl.ScoreCheck and/or FeverCtrl.FeverCheck with either the
 * combo count or the caller's distance step times a GlobalData factor.
 */
using UnityEngine;

public class ScoreCtrlAddCtrl : Singleton<ScoreCtrlAddCtrl>
{
    bool IsStep;
    /// <summary>
    /// Combo time added per hit; also the unit that StepTime is divided by to get the combo count.
    /// </summary>
    public float StepSetTime;
    float StepTime;
    /// <summary>
    /// Drain rate multiplier applied per second in Update.
    /// </summary>
    public float StepReduceTime;
    int StepCount;

    public ParticleSystem FXStepA;
    public ParticleSystem FXStepB;
    public ParticleSystem FXStepC;

    [Header("FeverAddMax 값")]
    public int FeverAddMax;

    void Start()
    {
        StepTimeReset();
        FXStepReset();
    }
    public void StepTimeReset()
    {
        StepTime = 0f;
    }
    /// <summary>
    /// Clears live particles and stops emission, without stopping the systems, so StepTimeGet can
    /// raise the rates again after calling Play.
    /// </summary>
    public void FXStepReset()
    {
        FXStepA.Clear();
        FXStepB.Clear();
        FXStepC.Clear();

        ParticleSystem.EmissionModule emiA = FXStepA.emission;
        emiA.rateOverTime = 0;
        ParticleSystem.EmissionModule emiB = FXStepB.emission;
        emiB.rateOverTime = 0;
        ParticleSystem.EmissionModule emiC = FXStepC.emission;
        emiC.rateOverTime = 0;
    }

    void Update()
    {
        // Once the meter empties, the effects and timer are reset on every frame until the next
        // hit.
        StepTime -= Time.deltaTime * StepReduceTime;
        if (StepTime <= 0f)
        {
            StepTime = 0f;
            FXStepReset();
            StepTimeReset();
        }
    }
    public void StepTimeGet(int _DistStepCount, string _Type, Vector3 _GetPos)
    {
        StepTime += StepSetTime;
        // Example: with StepSetTime 1, a hit at StepTime 0 gives 1 and count 1, and a hit while
        // 0.6 remains gives 1.6, which rounds to 2. StepTime itself is never capped, so long
        // combos take longer to drain even though the count stays at 6.
        StepCount = (int)(Mathf.Round(StepTime / StepSetTime));

        if (StepCount >= 6)
        {
            StepCount = 6;
        }

        FXStepA.Play();
        FXStepB.Play();
        FXStepC.Play();

        ParticleSystem.EmissionModule emiA = FXStepA.emission;
        // Emission scales with the count: at 6 the rates are 24, 12 and 6 per second.
        emiA.rateOverTime = StepCount*4;
        ParticleSystem.EmissionModule emiB = FXStepB.emission;
        emiB.rateOverTime = StepCount*2;
        ParticleSystem.EmissionModule emiC = FXStepC.emission;
        emiC.rateOverTime = StepCount;

        if (GlobalData.IsGetTimeFX)
        {
            ScoreFxCtrl.Instance.FxComboSet(StepCount, _GetPos);
        }
        if (GlobalData.IsGetDistFX)
        {
            ScoreFxCtrl.Instance.FxComboSet(_DistStepCount, _GetPos);
        }
        
        // When both the time and distance flags are set, the distance-based values win because
        // they are assigned last; when neither is set, zero score is still reported. Example:
        // count 3 and PointGetDouble 2 give 6 points.
        if (_Type == "Point")
        {
            int _AddScore = 0;
            int _AddFever = 0;

            if (GlobalData.IsGetTimeScore)
            {
                _AddScore = (int)(Mathf.Round(StepCount * GlobalData.PointGetDouble));
                _AddFever = (int)(Mathf.Round(StepCount * GlobalData.FeverGetDouble));
            }
            if (GlobalData.IsGetDistScore)
            {
                _AddFever = (int)(Mathf.Round(_DistStepCount * GlobalData.FeverGetDouble));
                _AddScore = (int)(Mathf.Round(_DistStepCount * GlobalData.PointGetDouble));
            }

            ScoreCtrl.Instance.ScoreCheck(_AddScore, _GetPos);

            // The fever gain from a point is capped at FeverAddMax and only applied when the fever
            // gauge is in use.
            if (GlobalData.IsUseFeverGage)
            {
                if (_AddFever >= FeverAddMax)
                {
                    _AddFever = FeverAddMax;
                }
                FeverCtrl.Instance.FeverCheck(_AddFever);
            }
        }
        
        if (_Type == "Fever")
        {
            if (!GlobalData.isFeverOn)
            {
                int _AddFever = 0;

                if (GlobalData.IsGetTimeFever)
                {
                    _AddFever = (int)(Mathf.Round(StepCount * GlobalData.FeverGetDouble));
                }
                if (GlobalData.IsGetDistFever)
                {
                    _AddFever = (int)(Mathf.Round(_DistStepCount * GlobalData.FeverGetDouble));
                }

                if (_AddFever >= FeverAddMax)
                {
                    _AddFever = FeverAddMax;
                }
                FeverCtrl.Instance.FeverCheck(_AddFever);
            }
        }
        
        // Fever-mode score uses the fever flags, not the score flags, to choose between the count
        // and the distance step.
        if (_Type == "FeverEx")
        {
            if (GlobalData.isFeverOn)
            {
                int _AddScore = 0;

                if (GlobalData.IsGetTimeFever)
                {
                    _AddScore = (int)(Mathf.Round(StepCount * GlobalData.ExplosionPoint_Fever));
                }
                if (GlobalData.IsGetDistFever)
                {
                    _AddScore = (int)(Mathf.Round(_DistStepCount * GlobalData.ExplosionPoint_Fever));
                }

                ScoreCtrl.Instance.ScoreCheck(_AddScore, _GetPos);
            }
        }
        
        if (_Type == "IsMon")
        {
            int _AddScore = 0;

            if (GlobalData.IsGetTimeScore)
            {
                _AddScore = (int)(Mathf.Round(StepCount * GlobalData.ExplosionPoint_Mon));
            }
            if (GlobalData.IsGetDistScore)
            {
                _AddScore = (int)(Mathf.Round(_DistStepCount * GlobalData.ExplosionPoint_Mon));
            }

            ScoreCtrl.Instance.ScoreCheck(_AddScore, _GetPos);
        }

        // PointCollCheck only ever passes "IsWallEx", so no call reaches this branch.
        if (_Type == "IsWall")
        {
            if (!GlobalData.isFeverOn)
            {
                if (GlobalData.IsUseMinnaNoStress)
                {
                    int _AddFever = 0;

                    _AddFever = (int)(Mathf.Round(StepCount * GlobalData.FeverGetDouble));

                    if (_AddFever >= FeverAddMax)
                    {
                        _AddFever = FeverAddMax;
                    }
                    FeverCtrl.Instance.FeverCheck(_AddFever);
                }
            }
        }
        // Wall destruction score, chosen by the same score flags as IsMon but with
        // ExplosionPoint_Wall as the factor.
        if (_Type == "IsWallEx")
        {
            int _AddScore = 0;

            if (GlobalData.IsGetTimeScore)
            {
                _AddScore = (int)(Mathf.Round(StepCount * GlobalData.ExplosionPoint_Wall));
            }
            if (GlobalData.IsGetDistScore)
            {
                _AddScore = (int)(Mathf.Round(_DistStepCount * GlobalData.ExplosionPoint_Wall));
            }

            ScoreCtrl.Instance.ScoreCheck(_AddScore, _GetPos);
        }
    }
}
