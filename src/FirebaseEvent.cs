using UnityEngine;
using Firebase.Analytics;

/// <summary>
/// Persistent singleton that sends level start and end events to Firebase Analytics.
/// </summary>
public class FirebaseEvent : MonoBehaviour
{
    public static FirebaseEvent Instance { get; private set; }

    void Awake()
    {
        if (Instance == null)
            Instance = this;
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    public void Init()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
    }

    public void AnalyticsLevelStart(string level)
    {
        FirebaseAnalytics.LogEvent("level_start", new Parameter("level_name", level));
    }

    // success is 1 for a clear and 0 for a failed end.
    public void AnalyticsLevelEnd(string level, int success)
    {
        FirebaseAnalytics.LogEvent("level_end", new Parameter("level_name", level), new Parameter("success", success));
    }
}
