// Stand-in for Unity's Social API and the Google Play Games plug-in. Sign-in succeeds unless
// GPGS_SIGNIN is "fail"; reports are kept in memory and refused while signed out. No network.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void LoadAchievements(Action<IAchievement[]> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        // Set by the platform that activates itself.
        public static ISocialPlatform Active = null;

        /// <summary>
        /// Active stays null until PlayGamesPlatform.Activate runs, so these members throw before
        /// then, while Unity's own Social falls back to a default platform.
        /// </summary>
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public bool savedGames;

        public class Builder
        {
            bool savedGames;

            public Builder EnableSavedGames() { savedGames = true; return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration { savedGames = savedGames }; }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }

        static PlayGamesPlatform instance = null;
        public static bool DebugLogEnabled = false;

        public static Dictionary<string, double> achievements = new Dictionary<string, double>();
        public static Dictionary<string, long> scores = new Dictionary<string, long>();
        bool signedIn;

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        /// <summary>
        /// The configuration is ignored and nothing is built from it, while the plug-in keeps it
        /// for the instance it creates.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Log("InitializeInstance"); }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        static void Log(string message)
        {
            if (DebugLogEnabled)
            {
                Debug.Log("PlayGames: " + message);
            }
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }

        /// <summary>
        /// Sign-in ends at once with no UI and calls back synchronously, while the plug-in's
        /// sign-in is asynchronous.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = Environment.GetEnvironmentVariable("GPGS_SIGNIN") != "fail";
            Log("signed in: " + signedIn);
            callback(signedIn);
        }

        public void SignOut()
        {
            signedIn = false;
            Log("signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn)
            {
                achievements[achievementID] = progress;
            }
            Log("ReportProgress " + achievementID + " " + progress + ": " + signedIn);
            if (callback != null)
            {
                callback(signedIn);
            }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn)
            {
                scores[board] = score;
            }
            Log("ReportScore " + board + " " + score + ": " + signedIn);
            callback(signedIn);
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(achievements.Select(a => (IAchievement)new Achievement { id = a.Key, percentCompleted = a.Value }).ToArray());
        }

        public void ShowAchievementsUI() { Log("ShowAchievementsUI " + string.Join(", ", achievements.Keys)); }
        public void ShowLeaderboardUI() { Log("ShowLeaderboardUI"); }
        public void ShowLeaderboardUI(string leaderboardID) { Log("ShowLeaderboardUI " + leaderboardID); }
    }
}
