// Stand-in for Unity's rendering, animation and audio parts (UnityEngine.Texture2D, Sprite, Material, Renderer,
// SpriteRenderer, LineRenderer, Camera, Animator, AudioClip, AudioSource, ParticleSystem, AnimationCurve, Keyframe,
// Gradient): nothing is drawn or played; they keep the values the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Width and height from a PNG header; 0 x 0 for anything else.
        internal static Texture2D FromBytes(byte[] b)
        {
            bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == (byte)'P' && b[2] == (byte)'N' && b[3] == (byte)'G';
            return png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(0, 0);
        }
        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        /// <summary>
        /// The rect, pivot and pixels-per-unit are ignored in this stub, while Unity's sprite takes
        /// its area, pivot and scale from them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture };
    }

    public class Material : Object
    {
        public Vector2 mainTextureScale = Vector2.one;
    }

    public class Renderer : Behaviour
    {
        public Material[] materials = { new Material() };
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        /// <summary>
        /// Only two positions are held, and this stub has no positionCount to change that as Unity
        /// has.
        /// </summary>
        readonly Vector3[] positions = new Vector3[2];
        public Color startColor = Color.white, endColor = Color.white;
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    // Camera.main is the active object tagged "MainCamera" that has a Camera. Screen and world map one to one.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (go.activeInHierarchy && c && c.enabled) return c;
                }
                return null;
            }
        }
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    // Keeps its parameters; the clips' animation events are the host's to deliver.
    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>
        /// isInitialized is always true here and Rebind does nothing, while in Unity the first
        /// depends on the animator's state and Rebind rebinds its animated properties.
        /// </summary>
        public bool isInitialized => true;
        public void Rebind() { }
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
        public void Clear() { }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Linear between keys (sorted by time), clamped outside them.
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        /// <summary>
        /// Keys are joined by straight lines here, while Unity's keys also carry tangents that
        /// curve the segments between them.
        /// </summary>
        public float Evaluate(float time) => Blend(time, keys.Length, i => keys[i].time, i => keys[i].value);

        internal static float Blend(float t, int n, Func<int, float> time, Func<int, float> value)
        {
            if (n == 0) return 0f;
            if (t <= time(0)) return value(0);
            for (int i = 1; i < n; i++)
                if (t <= time(i))
                    return value(i - 1) + (value(i) - value(i - 1)) * (t - time(i - 1)) / (time(i) - time(i - 1));
            return value(n - 1);
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha, time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    // Colour and alpha each blend linearly between their keys, clamped outside them.
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float t)
        {
            float C(Func<Color, float> ch) => AnimationCurve.Blend(t, colorKeys.Length, i => colorKeys[i].time, i => ch(colorKeys[i].color));
            return new Color(C(c => c.r), C(c => c.g), C(c => c.b),
                AnimationCurve.Blend(t, alphaKeys.Length, i => alphaKeys[i].time, i => alphaKeys[i].alpha));
        }
    }
}
