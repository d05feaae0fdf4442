using System.Diagnostics;
using System.Threading;
using UnityEngine;

// The host's part: what Unity does for the game. Makes the scene root with its main script,
// runs frames in real time for the given number of seconds, and quits.
if (args.Length < 2)
{
    System.Console.Error.WriteLine("usage: dotnet run --project example -- <main.lua> <seconds>");
    return 2;
}
var root = new GameObject("GameRoot");
root.SetActive(false);
root.AddComponent<GameRoot>().mainScript = args[0];
root.SetActive(true);
EngineLoop.Focus(true);
const float frame = 1f / 60f;
var clock = Stopwatch.StartNew();
for (int n = 1; n * frame <= float.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture); n++)
{
    EngineLoop.RunFrame(frame);
    int wait = (int)(n * frame * 1000 - clock.ElapsedMilliseconds);
    if (wait > 0) Thread.Sleep(wait);
}
EngineLoop.Quit();
return 0;
