using System;
using System.Threading;
using UnityEngine;

/// <summary>
/// Plays the host's part: makes the scene (a GameObject named "GameManager" with the start
/// component) on the data folder given as the first argument and runs frames at 60 per second,
/// for as many frames as the optional second argument says, or until stopped, then quits and exits.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Example.exe <data folder> [frames]");
            return 2;
        }
        int frames = args.Length > 1 ? int.Parse(args[1]) : int.MaxValue;
        PlayerLoop.Reset(args[0]);
        new GameObject("GameManager").AddComponent<GameFramework.Main>();
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame(1f / 60f);
            Thread.Sleep(16);
        }
        PlayerLoop.Quit();
        // As Unity does when the game quits, the process ends even while worker threads still run.
        Environment.Exit(0);
        return 0;
    }
}
