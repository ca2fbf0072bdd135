// The start: builds the game's scene, as the engine would, and runs it for a span of simulated
// seconds (the first argument, 3 by default), printing what the game logs, then quits.
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        var seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 3f;
        Scene.Start();
        Host.Run(seconds);
    }
}
