// Stand-in for Unity's services (UnityEngine.Debug, PlayerPrefs, RemoteSettings, Resources, JsonUtility, Input, WWW,
// AsyncOperation, UnityEngine.SceneManagement.SceneManager, UnityEngine.Audio.AudioMixer): in memory, with Unity's
// defaults; WWW fetches for real; a few host/test-facing members (RemoteSettings.Set/Clear, SceneManager.Register).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogError(object message) => Console.WriteLine("Error: " + (message ?? "Null"));
    }

    // In memory; a missing key (or one stored with another type) answers the default, as Unity does.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
        public static void Save() { }
    }

    // Answers the caller's default unless the host or a test set the key with Set.
    public static class RemoteSettings
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void Set(string key, object value) => values[key] = value;
        public static void Clear() => values.Clear();
        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out var v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var v) ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            values.TryGetValue(key, out var v) ? Convert.ToSingle(v, CultureInfo.InvariantCulture) : defaultValue;
        public static bool GetBool(string key, bool defaultValue = false) =>
            values.TryGetValue(key, out var v) ? Convert.ToBoolean(v, CultureInfo.InvariantCulture) : defaultValue;
    }

    // There are no assets here: every load answers null, as Unity does for a missing one.
    public static class Resources
    {
        public static Object Load(string path) => null;
        public static Object Load(string path, Type systemTypeInstance) => null;
    }

    public static class JsonUtility
    {
        // Overwrites the public fields named in the JSON text; other fields keep their values. Object references are skipped.
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            var opts = new JsonSerializerOptions { IncludeFields = true };
            using var doc = JsonDocument.Parse(json);
            foreach (var p in doc.RootElement.EnumerateObject())
            {
                FieldInfo f = objectToOverwrite.GetType().GetField(p.Name, BindingFlags.Public | BindingFlags.Instance);
                if (f != null && !typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(objectToOverwrite, p.Value.Deserialize(f.FieldType, opts));
            }
        }
    }

    // The host sets the pointer position.
    public static class Input
    {
        public static Vector3 mousePosition;
    }

    // A real request (http, https, file) on a background task. The proxy is HttpClient's default
    // (HttpClient.DefaultProxy or the HTTP_PROXY/HTTPS_PROXY variables), read when the request is made.
    public class WWW : CustomYieldInstruction
    {
        volatile bool done;
        byte[] data = new byte[0];
        string err;
        public string url { get; }
        // Host-facing: the requests made and ended so far, for a host that waits on the network.
        public static int made, ended;

        public WWW(string url)
        {
            this.url = url;
            made++;
            var proxy = HttpClient.DefaultProxy;
            Task.Run(async () =>
            {
                try
                {
                    var uri = new Uri(url);
                    if (uri.IsFile) data = File.ReadAllBytes(uri.LocalPath);
                    else
                    {
                        using var client = new HttpClient(new HttpClientHandler { Proxy = proxy }) { Timeout = TimeSpan.FromSeconds(5) };
                        using var resp = await client.GetAsync(uri);
                        data = await resp.Content.ReadAsByteArrayAsync();
                        if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e) { err = e.Message; }
                done = true;
                System.Threading.Interlocked.Increment(ref ended);
            });
        }

        public bool isDone => done;
        public override bool keepWaiting => !done;
        public string error => done ? err : null;
        public byte[] bytes => done ? data : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture => Texture2D.FromBytes(bytes);
    }

    // Core waits on it while !isDone.
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public float progress;
        public virtual bool isDone => done;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // Host-facing: the code that builds the scene of that name.
        public static void Register(string name, Action build) => scenes[name] = build;

        // The scene is built on the next frame tick (progress 0, then 1) and the load is done on the one after.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
                op.done = true;
                return op;
            }
            Action<float> step = null;
            step = dt =>
            {
                if (op.progress < 1) { Host.Load(build); op.progress = 1; return; }
                Host.Tick -= step;
                op.done = true;
            };
            Host.Tick += step;
            return op;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
