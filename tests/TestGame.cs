using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does and drives its frames for the tests.</summary>
public static class TestGame
{
    public static readonly List<string> Log = new List<string>();

    [ModuleInitializer]
    internal static void Init()
    {
        var data = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(data);
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA", data);
        Application.logMessageReceived += (text, stack, type) => { lock (Log) Log.Add(type + ": " + text); };
    }

    /// <summary>A new scene with the GameRoot, its main script set before it wakes.</summary>
    public static GameRoot Start(string mainScript = null)
    {
        EngineLoop.Clear();
        lock (Log) Log.Clear();
        var root = new GameObject("GameRoot");
        root.SetActive(false);
        var game = root.AddComponent<GameRoot>();
        game.mainScript = mainScript;
        root.SetActive(true);
        return game;
    }

    public static object Lua(string code) => LuaEngine.Instance.LuaState.doString(code);

    /// <summary>Runs frames in real time until done holds, or fails after the timeout.</summary>
    public static void RunUntil(Func<bool> done, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException("condition not met in " + seconds + " s");
            EngineLoop.RunFrame();
            Thread.Sleep(5);
        }
    }

    public static bool Logged(string part)
    {
        lock (Log) return Log.Exists(line => line.Contains(part));
    }
}
