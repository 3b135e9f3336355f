/*
 * Wraps sign-in, achievements and leaderboards behind one persistent object that sets up the Play
 * Games platform and routes calls to it. Awake reads a stored preference to decide on automatic
 * sign-in and keeps a single instance alive across scene loads. Start then configures and
 * activates Play Games and may sign in. The Show and Load methods sign in first when the local
 * user isn't authenticated, and report through a string callback that is empty on success and
 * "Authenticate fail" when sign-in fails. The Report methods send directly without signing in.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace Pritavel.SocialUtility
{
    public class MultiPlatformSocial : MonoBehaviour
    {
        private static MultiPlatformSocial instance = null;

        /// <summary>
        /// The first object to reach Awake becomes the instance, and later copies destroy
        /// themselves.
        /// </summary>
        public static MultiPlatformSocial Instance { get; private set; }

        /// <summary>
        /// When true, Start builds the client configuration with saved games enabled.
        /// </summary>
        [SerializeField]
        private bool isEnableSave = false;

        /// <summary>
        /// Serialized default, overridden in Awake by the stored "UseLogIn" value when that value
        /// is 0 or 1.
        /// </summary>
        [SerializeField]
        private bool isAutoSignIn = true;

        /// <summary>
        /// Reads the active Social platform's local user, which is Play Games only after Start has
        /// activated it.
        /// </summary>
        public bool IsAuthenticated
        {
            get { return Social.localUser.authenticated; }
        }

        void Awake()
        {
            // GetInt yields 0 when the key is missing, so a fresh install signs in automatically.
            // A value of 1 turns automatic sign-in off, and any other value leaves the serialized
            // setting.
            int useLogIn = PlayerPrefs.GetInt("UseLogIn");
            if (useLogIn == 0)
                isAutoSignIn = true;
            if (useLogIn == 1)
                isAutoSignIn = false;
            
            if (Instance == null)
                Instance = this;
            else
            {
                Destroy(gameObject);
                return;
            }

            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            PlayGamesClientConfiguration clientConfiguration;
            // Saved Game
            if (isEnableSave)
            {
                clientConfiguration = new PlayGamesClientConfiguration.Builder()
                    .EnableSavedGames()
                    .Build();
            }
            else
            {
                clientConfiguration = new PlayGamesClientConfiguration.Builder()
                    .Build();
            }

            // The configuration must be given before Activate, which makes Play Games the platform
            // behind the Social calls in this class, so sign-in can only follow these steps.
            PlayGamesPlatform.InitializeInstance(clientConfiguration);
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayGamesPlatform.Activate();

            if (isAutoSignIn)
                SignIn();
        }

        /// <summary>
        /// Logs the success flag from Social.localUser.Authenticate and hands it to the optional
        /// callback; with a null callback it only logs.
        /// </summary>
        public void SignIn(Action<bool> callback = null)
        {
            Debug.Log("MultiPlatformSocial::SignIn()");
            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("MultiPlatformSocial::SignIn() success: " + success);
                if (callback != null)
                    callback(success);
            });
        }

        public void SignOut()
        {
            PlayGamesPlatform.Instance.SignOut();
        }

        /// <summary>
        /// The callback is called without a null check, so it must be given. It gets an empty error
        /// string with the loaded achievements, or "Authenticate fail" and a null array when
        /// sign-in fails.
        /// </summary>
        public void LoadAchievements(Action<string, IAchievement[]> callback)
        {
            if (!IsAuthenticated)
            {
                SignIn((success) =>
                {
                    if (success)
                    {
                        Social.LoadAchievements((IAchievement[] achievements) =>
                        {
                            callback(string.Empty, achievements);
                        });
                    }
                    else
                    {
                        callback("Authenticate fail", null);
                    }
                });
            }
            else
            {
                Social.LoadAchievements((IAchievement[] achievements) =>
                {
                    callback(string.Empty, achievements);
                });
            }
        }

        /// <summary>
        /// Sends progress without checking authentication, and hands the callback straight to Play
        /// Games.
        /// </summary>
        public void ReportAchievementProgress(string achievementID, float progressPercent, Action<bool> callback = null)
        {
            PlayGamesPlatform.Instance.ReportProgress(achievementID, progressPercent, callback);
        }

        /// <summary>
        /// The callback runs right after the UI is asked to open, not when it closes, so an empty
        /// string means only that the request was made.
        /// </summary>
        public void ShowAchievementUI(Action<string> callback = null)
        {
            if (!IsAuthenticated)
            {
                SignIn((success) =>
                {
                    if (success)
                    {
                        Social.ShowAchievementsUI();
                        if (callback != null)
                        {
                            callback(string.Empty);
                        }
                    }
                    else
                    {
                        if (callback != null)
                        {
                            callback("Authenticate fail");
                        }
                    }
                });
            }
            else
            {
                Social.ShowAchievementsUI();
                if (callback != null)
                {
                    callback(string.Empty);
                }
            }
        }

        public void ReportLeaderboardScore(string leaderboardID, int score, Action<bool> callback = null)
        {
            // The lambda guards the optional callback, so a null callback is never invoked when
            // the report completes.
            PlayGamesPlatform.Instance.ReportScore(score, leaderboardID, (bool success) =>
            {
                if (callback != null)
                {
                    callback(success);
                }
            });
        }

        public void ShowLeaderboardUI(Action<string> callback = null)
        {
            if (!IsAuthenticated)
            {
                SignIn((success) =>
                {
                    if (success)
                    {
                        Social.ShowLeaderboardUI();
                        if (callback != null)
                        {
                            callback(string.Empty);
                        }
                    }
                    else
                    {
                        if (callback != null)
                        {
                            callback("Authenticate fail");
                        }
                    }
                });
            }
            else
            {
                Social.ShowLeaderboardUI();
                if (callback != null)
                {
                    callback(string.Empty);
                }
            }
        }

        /// <summary>
        /// Unlike the parameterless overload, this one opens a single board by ID through
        /// ShowLeaderboardUIEachPlatform.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardID, Action<string> callback = null)
        {
            if (!IsAuthenticated)
            {
                SignIn((success) =>
                {
                    if (success)
                    {
                        ShowLeaderboardUIEachPlatform(leaderboardID);
                        if (callback != null)
                        {
                            callback(string.Empty);
                        }
                    }
                    else
                    {
                        if (callback != null)
                        {
                            callback("Authenticate fail");
                        }
                    }
                });
            }
            else
            {
                ShowLeaderboardUIEachPlatform(leaderboardID);
                if (callback != null)
                {
                    callback(string.Empty);
                }
            }
        }

        /// <summary>
        /// Goes to PlayGamesPlatform.Instance directly, because the Social call used above takes no
        /// board ID.
        /// </summary>
        void ShowLeaderboardUIEachPlatform(string leaderboardID)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
        }
    }
}
