// Stand-ins for the outside SDKs that only report or sell: Firebase Analytics and the Facebook SDK
// (each logs the event with its parameters), the ad network (AD_REWARDED picks a rewarded video's
// outcome: watched, skipped or none), the store (always unpaid), the native share plug-in, and the
// image-effect and tween packages. No network.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal string text;
        public Parameter(string name, string value) { text = name + "=" + value; }
        public Parameter(string name, long value) { text = name + "=" + value; }
    }

    public static class FirebaseAnalytics
    {
        public static void SetAnalyticsCollectionEnabled(bool enabled) { Debug.Log("Firebase.SetAnalyticsCollectionEnabled " + enabled); }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Debug.Log("Firebase.LogEvent " + name + " " + string.Join(" ", parameters.Select(p => p.text)));
        }
    }
}

namespace Facebook.Unity
{
    public static class FB
    {
        public static void Init() { Debug.Log("FB.Init"); }

        public static void LogAppEvent(string name, Dictionary<string, object> parameters)
        {
            Debug.Log("FB.LogAppEvent " + name + " " + string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace AdNetwork
{
    public static class RewardedVideo
    {
        static string Outcome { get { return Environment.GetEnvironmentVariable("AD_REWARDED") ?? "watched"; } }

        public static bool IsAvailable() { return Outcome != "none"; }

        // The video closes before Show returns; the callback says whether it was watched to the end.
        public static void Show(Action<bool> onClosed)
        {
            Debug.Log("Ad: rewarded video " + Outcome);
            onClosed(Outcome == "watched");
        }
    }

    public static class Interstitial
    {
        public static void Show() { Debug.Log("Ad: interstitial shown"); }
    }
}

namespace Store
{
    /// <summary>
    /// The store answers unpaid: a purchase fails and there is no receipt, unless a test grants one.
    /// </summary>
    public static class Billing
    {
        static HashSet<string> granted = new HashSet<string>();

        public static void Grant(string productId) { granted.Add(productId); }

        public static bool HasReceipt(string productId) { return granted.Contains(productId); }

        public static void Purchase(string productId, Action<bool> onResult)
        {
            Debug.Log("Store: purchase " + productId + " not paid");
            onResult(false);
        }
    }
}

public class GeneralShare : MonoBehaviour
{
    public void shareText(string text) { Debug.Log("Share: " + text); }
}

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : MonoBehaviour
    {
        public int iterations;
        public float blurSpread;
    }
}

// Namespaces that the scripts name in using lines, whose types nothing calls.
namespace UnityEngine
{
    public class GraphicsBuffer
    {
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class Leaderboard
    {
    }
}

namespace Holoville.HOTween
{
    public class HOTween
    {
    }
}
