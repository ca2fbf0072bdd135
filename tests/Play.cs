// The example's scene, built once for the whole run (StaticLocation binds its objects on first
// use), and the host's moves that the tests make in it.
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public const float Dt = 1f / 60;
    static bool started;

    public static gameManager Scene()
    {
        if (!started) { started = true; Offline(); global::Scene.Start(); Host.Frame(Dt); }
        return global::Scene.Main;
    }

    // Offline: every request that no test serves goes through a closed port of 127.0.0.1 and fails
    // at once (Web sets its own proxy and restores this one).
    static void Offline()
    {
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        var port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
    }

    // The home screen of a fresh player: no saved progress, no remote settings, a cleared field,
    // the reward page closed.
    public static gameManager Fresh()
    {
        var main = Scene();
        Time.timeScale = 1;
        // What the last test left running (a level's end, a win, a way home) plays out first.
        Seconds(3.5f);
        PlayerPrefs.DeleteAll();
        RemoteSettings.Clear();
        main.StopAllCoroutines();
        main.Start();
        main.homeUI.homepage.openIt();
        main.UIrewardPage.gameObject.SetActive(false);
        // The game's own clean-up, as often as the end of a level runs it (each pass skips some).
        for (var i = 0; i < 4; i++) { main.StartCoroutine(main.cleanUpContainer()); Seconds(0.5f); }
        return main;
    }

    // The play button pressed on that level (after the player's setUp), and the time the level takes
    // to come on (a second, then the first line's move).
    public static gameManager StartLevel(int level, System.Action setUp = null)
    {
        var main = Fresh();
        setUp?.Invoke();
        StaticVariables.currentLevel = level;
        GameObject.Find("playBtn").GetComponent<BtnStart>().OnMouseDown();
        Seconds(2);
        return main;
    }

    public static PathologicalGames.SpawnPool Pool => PathologicalGames.PoolManager.Pools["objectPool"];

    // The sound mixer's master volume in decibels.
    public static float Volume()
    {
        StaticLocation.SoundManager.MasterMixer.GetFloat("MasterVolume", out var volume);
        return volume;
    }

    public static void Seconds(float s) => Host.Run(s, Dt);
    public static void Frames(int n) { for (var i = 0; i < n; i++) Host.Frame(Dt); }

    // A contact as the physics engine delivers it: both objects get the message.
    public static void Collide(Component a, Component b)
    {
        a.SendMessage("OnCollisionEnter2D", new Collision2D(b.gameObject, a.transform.position));
        b.SendMessage("OnCollisionEnter2D", new Collision2D(a.gameObject, b.transform.position));
    }

    // A trigger contact: each object gets the other's collider.
    public static void Trigger(Component a, Component b)
    {
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }
}
