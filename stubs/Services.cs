// Stand-in for Unity's services: Time, Input, PlayerPrefs (saved to a plain text file),
// Application, Handheld, Debug, SceneManager and the Inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time = 0f;
        public static float deltaTime = 0f;
        public static float unscaledDeltaTime = 0f;

        // A fixed frame of 1/60 s.
        internal static void Step()
        {
            unscaledDeltaTime = 1f / 60f;
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
        }
    }

    public static class Input
    {
        internal static HashSet<string> down = new HashSet<string>();

        /// <summary>
        /// The device delivers a key (or "mouse0" for a tap): it reads as down during the next frame.
        /// </summary>
        public static void Deliver(string key) { down.Add(key); }

        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
    }

    /// <summary>
    /// One value per key, as in Unity: setting an int replaces a string of the same key, and the
    /// other way round. Save writes them to the file that PLAYERPREFS_FILE names, and a new start
    /// reads them back.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = null;
        static Dictionary<string, string> strings = null;

        static string Path
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "playerprefs.txt"); }
        }

        static void Load()
        {
            if (ints != null)
            {
                return;
            }
            ints = new Dictionary<string, int>();
            strings = new Dictionary<string, string>();
            if (File.Exists(Path))
            {
                foreach (string[] line in File.ReadAllLines(Path).Select(l => l.Split('\t')).Where(l => l.Length == 3))
                {
                    if (line[0] == "int")
                    {
                        ints[line[1]] = int.Parse(line[2]);
                    }
                    else
                    {
                        strings[line[1]] = line[2];
                    }
                }
            }
        }

        public static int GetInt(string key) { Load(); int v; return ints.TryGetValue(key, out v) ? v : 0; }
        public static string GetString(string key) { Load(); string v; return strings.TryGetValue(key, out v) ? v : ""; }
        public static void SetInt(string key, int value) { Load(); strings.Remove(key); ints[key] = value; }
        public static void SetString(string key, string value) { Load(); ints.Remove(key); strings[key] = value; }
        public static void DeleteAll() { Load(); ints.Clear(); strings.Clear(); }

        public static void Save()
        {
            Load();
            File.WriteAllLines(Path, ints.Select(p => "int\t" + p.Key + "\t" + p.Value).Concat(strings.Select(p => "string\t" + p.Key + "\t" + p.Value)));
        }
    }

    public enum SystemLanguage { English, Korean, Japanese, German, ChineseTraditional, ChineseSimplified, Unknown }

    public static class Application
    {
        /// <summary>
        /// The device language, from the machine's culture (LC_ALL or LANG).
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = (Environment.GetEnvironmentVariable("LC_ALL") ?? Environment.GetEnvironmentVariable("LANG") ?? "").Replace('-', '_');
                if (lang.StartsWith("zh"))
                {
                    return lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK") || lang.StartsWith("zh_Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                }
                string[] codes = { "en", "ko", "ja", "de" };
                int i = Array.FindIndex(codes, c => lang.StartsWith(c));
                return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
            }
        }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quit = true;
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene registered under that name is built at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}
