/*
 * Sends game progress events to Tapjoy, Facebook and Firebase from one place, each gated by its
 * own inspector flag. Instance finds the scene's controller on first use and keeps it across
 * loads, and Start initializes the enabled trackers. The stage methods take a 0-based level and
 * turn it into a 1-based stage number. They send funnel, gameplay and Firebase level events, and
 * show Tapjoy placements at stage clears 5, 10, 15 and 20.
 */
using UnityEngine;
using System.Text;
using Pritavel.TapjoyEvent;

public class TrackController : MonoBehaviour
{
    //상황에 따라 트래킹 하지 않을거면 껐다가 켜주면 된다.
    [Header("페이스북/탭조이/파이어베이스 트래킹을 한번에 관리하는 스크립트.")]
    public bool UseFacebookTracking = false;
    public bool UseTapjoyTracking = false;
    public bool UseFirebaseTracking = false;

    private static TrackController instance = null;
    /// <summary>
    /// Lazy lookup: the first access searches the scene, caches the result and marks it
    /// DontDestroyOnLoad. It returns null when no controller exists.
    /// </summary>
    public static TrackController Instance
    {
        get
        {

            if (instance == null)
            {
                instance = FindObjectOfType<TrackController>();
                if (instance != null)
                {
                    DontDestroyOnLoad(instance);
                }
            }

            return instance;
        }
    }

    // Keeps itself across loads through Instance and starts the trackers.
    void Start()
    {
        Instance.Init();
    }

    public enum CATEGORY
    {
        Funnel,
        Gameplay
    }

    /// <summary>
    /// Only trackers enabled at this point are initialized, so flags turned on after Start take
    /// effect only if Init is called again.
    /// </summary>
    public void Init()
    {

        if (UseTapjoyTracking)
        {
            TapjoyEvent.Instance.Init();
        }

        if (UseFacebookTracking)
        {
            FacebookController.Init();
        }

        if (UseFirebaseTracking)
        {
            FirebaseEvent.Instance.Init();
        }
    }

    /// <summary>
    /// Fans out to Tapjoy and Facebook only, because Firebase gets its own calls in the stage
    /// methods. With both flags off, nothing is sent.
    /// </summary>
    public void TrackEvent(CATEGORY ca, string eventName, string paramOne = "", string paramTwo = "", string valueOneName = "", long valueOne = 0, string valueTwoName = "", long valueTwo = 0, string valueThreeName = "", long valueThree = 0)
    {
        if (UseTapjoyTracking)
        {
            TapjoyEvent.Instance.TrackingEvent(ca.ToString(), eventName, paramOne, paramTwo, valueOneName, valueOne, valueTwoName, valueTwo, valueThreeName, valueThree);
        }

        if (UseFacebookTracking)
        {
            FacebookController.TrackingEvents(ca.ToString(), eventName, paramOne, paramTwo, valueOneName, valueOne, valueTwoName, valueTwo, valueThreeName, valueThree);
        }
    }

    // - Tap to Start
	public void TapToStart()
	{
        Debug.Log("TrackController::TapToStart()");
        TrackEvent(CATEGORY.Funnel, "TapToStart");
	}

    // - Stage 시작
	public void StageStart(int level)
	{
        Debug.Log("TrackController::StageStart() - level: " + level);

        // Levels are 0-based: level 4 gives stage 5 and the funnel event "Stage5Start".
        int stage = level + 1;

        StringBuilder sb = new StringBuilder();

        sb.AppendFormat("Stage{0}Start", stage);

        // 시작 했는가?(Funnel)
        TrackEvent(CATEGORY.Funnel, sb.ToString());

        // 첨부터 했는가?(Gameplay)
        if (UseTapjoyTracking || UseFacebookTracking)
        {
            // Gameplay events carry the stage as text in paramOne, so one event name covers all
            // stages.
            TrackEvent(CATEGORY.Gameplay, "StageAnyStart", stage.ToString());
        }
        
        if (UseFirebaseTracking)
        {
            FirebaseEvent.Instance.AnalyticsLevelStart(stage.ToString());
        }

        if (UseTapjoyTracking)
        {
            TapjoyEvent.Instance.CohortUserLevel(stage);
        }
    }

    // - Stage 클리어
	public void StageClear(int level)
	{
        Debug.Log("TrackController::StageClear() - level: " + level);
        int stage = level + 1;

        StringBuilder sb = new StringBuilder();

        sb.AppendFormat("Stage{0}Clear", stage);

        // 클리어 했는가?(Funnel)
        TrackEvent(CATEGORY.Funnel, sb.ToString());

        // 첨부터 했는가?(Gameplay)
        if (UseTapjoyTracking || UseFacebookTracking)
        {
            TrackEvent(CATEGORY.Gameplay, "StageAnyClear", stage.ToString());
        }
        
        if (UseFirebaseTracking)
        {
            // The second argument is 1 for a clear here and 0 in Die.
            FirebaseEvent.Instance.AnalyticsLevelEnd(stage.ToString(), 1);
        }

        if (UseTapjoyTracking)
        {
            // Only stages 5, 10, 15 and 20 show a placement; for example, level 9 gives stage 10
            // and clear010. ShowPlacement's result is not checked, so a placement that isn't ready
            // is skipped.
            switch (stage)
            {
                case 5:
                    TapjoyEvent.Instance.ShowPlacement(TapjoyEvent.PlacementName.clear005);
                    break;

                case 10:
                    TapjoyEvent.Instance.ShowPlacement(TapjoyEvent.PlacementName.clear010);
                    break;

                case 15:
                    TapjoyEvent.Instance.ShowPlacement(TapjoyEvent.PlacementName.clear015);
                    break;

                case 20:
                    TapjoyEvent.Instance.ShowPlacement(TapjoyEvent.PlacementName.clear020);
                    break;
            }
        }
    }

	public void Die(int level)
	{
        Debug.Log("TrackController::Die() - level: " + level);
        int stage = level + 1;
        if (UseTapjoyTracking || UseFacebookTracking)
        {
            TrackEvent(CATEGORY.Gameplay, "Die", stage.ToString());
        }

        if (UseFirebaseTracking)
        {
            FirebaseEvent.Instance.AnalyticsLevelEnd(stage.ToString(), 0);
        }
    }

    public void DieAdAvailable(int level)
	{
        Debug.Log("TrackController::DieAdAvailable() - level: " + level);
        int stage = level + 1;
        // No flag check is needed here, because TrackEvent applies the Tapjoy and Facebook flags
        // itself.
        TrackEvent(CATEGORY.Gameplay, "DieAdAvailable", stage.ToString());
    }

    public void DieAdClick(int level)
	{
        Debug.Log("TrackController::DieAdClick() - level: " + level);
        int stage = level + 1;
        TrackEvent(CATEGORY.Gameplay, "DieAdClick", stage.ToString());
    }
}
