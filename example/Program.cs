// Example host for the engine stand-in: builds the scene, loads it, and turns typed lines into input.
using System;
using UnityEngine;

public static class Program
{
    static void Main()
    {
        GameScene.Build();
        SceneHost.Load();
        SceneHost.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Commands.Execute(line);
        }
        SceneHost.Unload();
    }
}
