// Stand-in for the Tapjoy SDK: it connects by itself on the frame after its connect handler is
// registered, placements become ready when requested and, shown, raise Show then Dismiss; events
// are logged. No network.
using System;
using UnityEngine;

namespace TapjoyUnity
{
    public static class Tapjoy
    {
        static Action connectSuccess = null;
        public static bool IsConnected = false;

        public static event Action OnConnectSuccess
        {
            add
            {
                connectSuccess += value;
                Engine.NextFrame(Connect);
            }
            remove { connectSuccess -= value; }
        }

        // The stand-in always connects.
        public static event Action OnConnectFailure { add { } remove { } }

        static void Connect()
        {
            if (IsConnected)
            {
                return;
            }
            IsConnected = true;
            connectSuccess();
        }

        public static void TrackEvent(string category, string name, string parameter1, string parameter2, string value1name, long value1, string value2name, long value2, string value3name, long value3)
        {
            Debug.Log("Tapjoy.TrackEvent " + category + " " + name + " " + parameter1 + " " + parameter2 + " " + value1name + "=" + value1 + " " + value2name + "=" + value2 + " " + value3name + "=" + value3);
        }

        public static void SetUserLevel(int userLevel) { Debug.Log("Tapjoy.SetUserLevel " + userLevel); }
    }

    public class TJPlacement
    {
        public static event Action<TJPlacement> OnRequestSuccess = null;
        public static event Action<TJPlacement, string> OnRequestFailure = null;
        public static event Action<TJPlacement> OnContentReady = null;
        public static event Action<TJPlacement> OnContentShow = null;
        public static event Action<TJPlacement> OnContentDismiss = null;

        string name;
        bool ready;

        public static TJPlacement CreatePlacement(string name) { return new TJPlacement { name = name }; }

        public string GetName() { return name; }

        /// <summary>
        /// While connected, a request succeeds and is ready at once, and no content is fetched.
        /// </summary>
        public void RequestContent()
        {
            if (!Tapjoy.IsConnected)
            {
                OnRequestFailure(this, "not connected");
                return;
            }
            ready = true;
            OnRequestSuccess(this);
            OnContentReady(this);
        }

        public bool IsContentAvailable() { return ready; }
        public bool IsContentReady() { return ready; }

        /// <summary>
        /// Show and Dismiss are raised back to back with nothing shown, while the SDK raises
        /// Dismiss only when the user closes the content.
        /// </summary>
        public void ShowContent()
        {
            ready = false;
            OnContentShow(this);
            OnContentDismiss(this);
        }
    }
}
