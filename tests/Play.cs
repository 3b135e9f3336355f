using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one per process, as on a device.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as the start does, with its own saved data and settings, and drives it with
/// the start's typed commands.
/// </summary>
public class Play
{
    public readonly string Prefs;
    readonly StringWriter log = new StringWriter();

    public Play(string lang = "en_US.UTF-8", string ad = null, string prefs = null)
    {
        Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Environment.SetEnvironmentVariable("LANG", lang);
        Environment.SetEnvironmentVariable("LC_ALL", null);
        Environment.SetEnvironmentVariable("AD_REWARDED", ad);
        Environment.SetEnvironmentVariable("GPGS_SIGNIN", null);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Prefs);
        Console.SetOut(log);
        Host.Start();
    }

    // Runs the lines and returns what they printed.
    public string Run(params string[] lines)
    {
        int from = log.GetStringBuilder().Length;
        foreach (string line in lines)
        {
            Host.Run(line);
        }
        return log.ToString().Substring(from);
    }

    // From the lobby until play has begun.
    public string StartGame()
    {
        return Run("wait 0.5", "click UICtrl.GameStartReady", "wait 1.1");
    }

    public string Log { get { return log.ToString(); } }

    public static T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
    public static string Mesh(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
    public static bool Shown(string name) { return GameObject.Find(name) != null; }
    public static float X(string name) { return GameObject.Find(name).transform.position.x; }
    public static float Fill(string name) { return GameObject.Find(name).GetComponent<Image>().fillAmount; }
}
