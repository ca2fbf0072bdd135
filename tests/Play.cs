// The example's scene, built once for the whole run (StaticLocation binds its objects on first
// use), and the host's moves that the tests make in it.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static bool started;

    // The scene, started once, with the game's shared state reset to a fresh player's.
    public static gameManager Scene()
    {
        if (!started) { started = true; global::Scene.Start(); Host.Frame(Dt); }
        return global::Scene.Main;
    }

    public const float Dt = 1f / 60;

    public static void Seconds(float s) => Host.Run(s, Dt);
    public static void Frames(int n) { for (var i = 0; i < n; i++) Host.Frame(Dt); }
}
