/*
 * Connects game events and ad placements to Tapjoy from one object kept across scenes. Init
 * subscribes handlers to Tapjoy's static connect and placement events once. On a successful
 * connect, the placements listed in the inspector are created, keyed by their enum name, and asked
 * for content, and then the app-launch funnel event is sent. TrackingEvent forwards events and
 * sends each "Funnel" event at most once per device. ShowPlacement shows ready content by name,
 * and dismissing a placement marked for reload requests fresh content.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using TapjoyUnity;


namespace Pritavel.TapjoyEvent
{
    public class TapjoyEvent : MonoBehaviour
    {
        /// <summary>
        /// One inspector entry per placement to create, with the enum name used as the Tapjoy
        /// placement name.
        /// </summary>
        [Serializable]
        public class PlacementInfo
        {
            public PlacementName name;

            /// <summary>
            /// When true, the placement requests new content each time its content is dismissed, so
            /// it can be shown again.
            /// </summary>
            public bool isReload = false;
        }

        /// <summary>
        /// Zero value passed for unused numeric event values.
        /// </summary>
        private const long DEFAULT_VALUE = 0L;
        
        private static TapjoyEvent instance = null;
        
        public static TapjoyEvent Instance { get; private set; }
        
        /// <summary>
        /// ToString of each member is the placement name sent to Tapjoy; for example, clear010
        /// gives "clear010".
        /// </summary>
        public enum PlacementName
        {
            None = 0,
            BtnMoreGames,
            clear005,
            clear010,
            clear015,
            clear020
        }
        
        /// <summary>
        /// 보통 무조건 Awake를 통해 Init() 함. 초기화가 필요하거나 켜줘서 템프 이벤트가 실행되기 전 여러 용도로
        /// 상황에 따라 수동 호출을 하는 경우도 존재 가능
        /// </summary>
        [SerializeField]
        private bool autoInit = false;

        [Header("Placement")]
        [SerializeField]
        private List<PlacementInfo> listPlacementInfo;

        /// <summary>
        /// Guards Init so the handlers are added to the static events only once; a second
        /// subscription would run every handler twice per event.
        /// </summary>
        private bool _isInitTapjoy = false;

        /// <summary>
        /// Filled by LoadPlacements with one placement per listPlacementInfo entry, so every key
        /// has a matching entry in that list.
        /// </summary>
        public Dictionary<string, TJPlacement> _dicPlacement = new Dictionary<string, TJPlacement>();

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

            // 자동 초기화
            if (autoInit)
            {
                Init();
            }
        }

        public void Init()
        {
            Debug.Log("TapjoyEvent::Init()");

            if (!_isInitTapjoy)
            {
                Tapjoy.OnConnectSuccess += HandleConnectSuccess;
                Tapjoy.OnConnectFailure += HandleConnectFailure;
                TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
                TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
                TJPlacement.OnContentReady += HandlePlacementContentReady;
                TJPlacement.OnContentShow += HandlePlacementContentShow;
                TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
                _isInitTapjoy = true;
            }
        }

        public void HandleConnectSuccess()
        {
            Debug.Log("Tapjoy Connect Success");
            // Load placements for callbacks
            LoadPlacements();
            // Runs after the connect succeeds, so the funnel event passes the connection check in
            // TrackingEvent.
            AppLaunch();
        }

        public void HandleConnectFailure()
        {
            Debug.Log("Tapjoy Connect Fail");
        }

        /// <summary>
        /// The argument only labels the log line written when Tapjoy is not connected.
        /// </summary>
        public bool IsConnected(string callFunctionName)
        {
            if (!Tapjoy.IsConnected)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("TapjoyEvent::{0} - Not connected to Tapjoy", callFunctionName);
                Debug.Log(sb.ToString());
                return false;
            }

            return true;
        }

        public void AppLaunch()
        {
            Debug.Log("TapjoyEvent::AppLaunch()");
            TrackingEvent("Funnel", "AppLaunch", string.Empty, string.Empty, string.Empty, DEFAULT_VALUE, string.Empty, DEFAULT_VALUE, string.Empty, DEFAULT_VALUE);
        }

        public void TrackingEvent(string category, string eventName, string paramOne, string paramTwo = "", string valueOneName = "", long valueOne = DEFAULT_VALUE, string valueTwoName = "", long valueTwo = DEFAULT_VALUE, string valueThreeName = "", long valueThree = DEFAULT_VALUE)
        {
            if (!IsConnected(eventName))
            {
                return;
            }

            // Funnel events are sent at most once per device. For "AppLaunch" the key is
            // "TapjoyFunnelAppLaunch", and an empty or "0" value counts as unsent. Because the
            // connection check comes first, an event dropped while offline is not marked and can
            // go out on a later call.
            if (category == "Funnel")
            {
                string playerPrefKey = "Tapjoy" + category + eventName;

                string val = PlayerPrefs.GetString(playerPrefKey);
                if (string.IsNullOrEmpty(val) || val == "0")
                {
                    // The mark is stored before TrackEvent is called, so a repeat call with the
                    // same name returns in the else branch.
                    PlayerPrefs.SetString(playerPrefKey, "Saved");
                }
                else
                {
                    return;
                }
            }
            
            Tapjoy.TrackEvent(category, eventName, paramOne, paramTwo, valueOneName, valueOne, valueTwoName, valueTwo, valueThreeName, valueThree);
        }

        /// <summary>
        /// Sets the user level reported to Tapjoy; TrackController passes the 1-based stage.
        /// </summary>
        public void CohortUserLevel(int level)
        {
            Tapjoy.SetUserLevel(level);
        }

        #region PlacementCallbacks
        public void HandlePlacementRequestSuccess(TJPlacement placement)
        {
            Debug.Log("TapjoyEvent::HandlePlacementRequestSuccess() - placement: " + placement.GetName());
        }

        public void HandlePlacementRequestFailure(TJPlacement placement, string error)
        {
            Debug.Log("TapjoyEvent::HandlePlacementRequestFailure() - error: " + error);
        }

        public void HandlePlacementContentReady(TJPlacement placement)
        {
            Debug.Log("TapjoyEvent::HandlePlacementContentReady() - placement: " + placement.GetName());
        }

        public void HandlePlacementContentShow(TJPlacement placement)
        {
            Debug.Log("TapjoyEvent::HandlePlacementContentShow() - placement: " + placement.GetName());
        }

        public void HandlePlacementContentDismiss(TJPlacement placement)
        {
            Debug.Log("TapjoyEvent::HandlePlacementContentDismiss() - placement: " + placement.GetName());

            // Placements not created by LoadPlacements are ignored. For the rest, GetPlacementInfo
            // finds the entry that created them, since the keys come from the same list.
            string name = placement.GetName();
            if (!_dicPlacement.ContainsKey(name))
            {
                return;
            }

            PlacementInfo info = GetPlacementInfo(name);

            // 광고를 새로 갱신해야 한다.
            if (info.isReload)
            {
                placement.RequestContent();
            }
        }
        #endregion

        void LoadPlacements()
        {
            if (!IsConnected("LoadPlacements()"))
            {
                return;
            }

            for (int i = 0; i < listPlacementInfo.Count; i++)
            {
                string name = listPlacementInfo[i].name.ToString();
                Debug.Log("TapjoyEvent::LoadPlacements() - Create placement: " + name);
                // Dictionary.Add throws on a repeated key, so each placement name may appear only
                // once in the list.
                _dicPlacement.Add(name, TJPlacement.CreatePlacement(name));
            }

            // initially request placement content
            foreach (var item in _dicPlacement)
            {
                item.Value.RequestContent();
            }
        }

        /// <summary>
        /// Linear search by enum name that returns null when no entry matches.
        /// </summary>
        PlacementInfo GetPlacementInfo(string name)
        {
            for (int i = 0; i < listPlacementInfo.Count; i++)
            {
                if (listPlacementInfo[i].name.ToString() == name)
                {
                    return listPlacementInfo[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 배너가 준비되지 않았으면 false를 리턴합니다.
        /// </summary>
        public bool ShowPlacement(PlacementName eName)
        {
            // Returns false when Tapjoy is not connected, when the placement was never created, or
            // when its content isn't both available and ready. It returns true only after
            // ShowContent is called.
            string name = eName.ToString();

            if (!IsConnected("ShowPlacement() - name: " + name))
            {
                return false;
            }

            if (!_dicPlacement.ContainsKey(name))
            {
                return false;
            }

            TJPlacement placement = _dicPlacement[name];
            if (placement.IsContentAvailable() && placement.IsContentReady())
            {
                placement.ShowContent();
                return true;
            }

            return false;
        }
        

    }
}
