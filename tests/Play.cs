using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes with its own commands, as a player would type them.</summary>
static class Play
{
    static StringWriter output = new StringWriter();

    /// <summary>A fresh run of SCENE, with PlayerPrefs given as key, value pairs.</summary>
    public static void Start(string scene, params object[] prefs)
    {
        Console.SetOut(output = new StringWriter());
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < prefs.Length; i += 2)
        {
            if (prefs[i + 1] is int number) PlayerPrefs.SetInt((string)prefs[i], number);
            else PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
        }
        Runner.Start(scene);
    }

    /// <summary>Runs the commands; returns what they printed.</summary>
    public static string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        Array.ForEach(commands, c => Runner.Run(c));
        return output.ToString().Substring(from);
    }

    public static GameObject Obj(string name) => GameObject.Find(name);

    public static bool Active(string name) => GameObject.Find(name) != null;

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static Transform At(string name) => GameObject.Find(name).transform;

    public static string Scene => Application.loadedLevelName;

    public static SceneOneHoodShript Hud => UnityEngine.Object.FindObjectOfType<SceneOneHoodShript>();
}
