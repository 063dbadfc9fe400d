using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the player with its own preferences file and data folder.</summary>
sealed class Play
{
    readonly string folder = Directory.CreateTempSubdirectory("play").FullName;
    readonly StringWriter log = new StringWriter();
    Session session;

    internal Play()
    {
        session = Start();
    }

    Session Start()
    {
        return new Session(Path.Combine(folder, "prefs.json"), DataFolder, log);
    }

    /// <summary>All that the runs printed.</summary>
    internal string Log { get { return log.ToString(); } }

    internal string DataFolder { get { return Path.Combine(folder, "data"); } }

    /// <summary>Quits, then starts the player again on the same files.</summary>
    internal void Restart()
    {
        session.Run("quit");
        session = Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    internal string Do(params string[] lines)
    {
        int from = log.GetStringBuilder().Length;
        foreach (string line in lines) session.Run(line);
        return log.ToString().Substring(from);
    }

    /// <summary>A saved game standing at the level with five minutes on the clock.</summary>
    internal static Play AtLevel(int level)
    {
        Play play = new Play();
        PlayerPrefs.SetInt("UnLockLevelNo", level);
        PlayerPrefs.SetFloat("IqTimer", 300f);
        play.Do("load GamePlay");
        return play;
    }

    internal IngameHudHandling Hud { get { return Session.Hud; } }

    internal string Level { get { return Session.Level?.name; } }

    internal string Answer { get { return Hud.RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text; } }

    internal static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    internal static bool Exists(string name)
    {
        return Host.Objects.Any(o => o.name == name && !o.destroyed);
    }
}
