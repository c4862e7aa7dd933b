// Test helper: starts the game from the example's scene and loop as a fresh process would, and
// reads what it printed.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

static class GameRun
{
    static string prefsPath;
    static StringWriter log;

    /// <summary> A new start: a fresh process (no singletons left), the saves of the last start kept unless cleared. </summary>
    public static void Start(bool clearSaves = true)
    {
        SceneHost.Unload();
        ResetSingletons();
        if (clearSaves || prefsPath == null)
        {
            prefsPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".txt");
        }
        PlayerPrefs.Open(prefsPath);
        log = new StringWriter();
        Console.SetOut(log);
        GameScene.Build();
        SceneHost.Load();
        SceneHost.Frame();
    }

    /// <summary> Runs typed commands, one a line, and returns what they printed. </summary>
    public static string Do(params string[] commands)
    {
        int from = log.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Commands.Execute(command);
        }
        return log.ToString().Substring(from);
    }

    public static string Log
    {
        get { return log.ToString(); }
    }

    /// <summary> What a new process would have: every singleton of the game's own classes unset. </summary>
    static void ResetSingletons()
    {
        foreach (Type type in typeof(GameSave).Assembly.GetTypes())
        {
            if (type.Namespace != null && type.Namespace.StartsWith("UnityEngine"))
            {
                continue;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly && field.FieldType == type)
                {
                    field.SetValue(null, null);
                }
            }
        }
    }
}
