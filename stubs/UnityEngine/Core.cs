// Stand-in for the Unity engine's object model and player loop (UnityEngine.Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform, RectTransform, coroutines and their waits, Time).
// Plain, with only what the game's scripts call, behaving as Unity does where they rely on it:
// the lifecycle (Awake/OnEnable at once, Start before the first Update, OnEnable/OnDisable on
// SetActive), SendMessage, coroutines in scaled simulated time. `Host` is the engine's part that
// the host program drives: one call runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each frame calls Start, FixedUpdate and Update, then runs the coroutines that wait on null,
    /// time or another routine, then Tick and LateUpdate, and last the end-of-frame coroutines. The
    /// per-behaviour calls go to the behaviours that were active and enabled when the frame began.
    /// Transforms hold only offsets, so world values ignore a parent's rotation and scale, unlike
    /// Unity.
    /// </summary>
    public class Object
    {
        public string name = "";

        /// <summary>
        /// Only a null reference gives false; Unity's operator also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>
        /// Gives the name alone; Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            var wasActive = activeInHierarchy;
            if (wasActive) Notify(false);
            active = value;
            if (activeInHierarchy) Notify(true);
        }

        // Runs OnEnable (Awake first, once) or OnDisable, and stops coroutines, over the objects
        // whose activeInHierarchy changes.
        internal void Notify(bool enable)
        {
            foreach (var c in components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                if (enable) mb.Enable();
                else { if (mb.enabled) mb.Call("OnDisable"); mb.StopAllCoroutines(); }
            }
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.active) child.gameObject.Notify(enable);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            if (c is Transform t)
            {
                var old = transform;
                transform = t;
                if (old != null)
                {
                    components.Remove(old);
                    t.localPosition = old.localPosition; t.localScale = old.localScale; t.localRotation = old.localRotation;
                    t.children.AddRange(old.children);
                    foreach (var ch in old.children) ch.parentT = t;
                    if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = t;
                    t.parentT = old.parentT;
                }
                components.Insert(0, t);
                return t;
            }
            Serialized(c);
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Host.behaviours.Add(mb);
                if (Host.loading > 0) Host.pending.Add(mb);
                else if (activeInHierarchy) mb.Enable();
            }
            return c;
        }

        // As Unity's serializer leaves a component: strings "", arrays and lists empty.
        static void Serialized(Component c)
        {
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.GetValue(c) != null || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                var ft = f.FieldType;
                if (ft == typeof(string)) f.SetValue(c, "");
                else if (ft.IsArray) f.SetValue(c, System.Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
            }
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public T GetComponentInChildren<T>()
        {
            foreach (var g in transform.Descendants())
                if (g.activeInHierarchy && g.GetComponent(typeof(T)) is Component c) return (T)(object)c;
            return default;
        }

        // Calls the method on every component of an active object; a method that returns an
        // IEnumerator starts as a coroutine of its component.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            // A message that no component receives passes silently; by default Unity's SendMessage
            // logs an error.
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Call(methodName, value);
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a path such as "Parent/Child".
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that no object carries gives an empty array; Unity throws when the tag is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
                {
                    if (value) mb.Enable(); else mb.Call("OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal bool awoken, started;

        // Awake first (once), then OnEnable when the behaviour is enabled.
        internal void Enable()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled) Call("OnEnable");
        }

        internal object Call(string methodName, object value = null)
        {
            var key = (GetType(), methodName, value != null);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == methodName && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                methods[key] = m;
            }
            if (m == null) return null;
            object result;
            try { result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator routine) return StartCoroutine(routine);
            return result;
        }

        /// <summary>
        /// On an inactive object the first Step marks the routine done before any of its code runs;
        /// Unity logs an error and starts nothing.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName) => Call(methodName) as Coroutine;

        public void StopAllCoroutines()
        {
            foreach (var co in Host.coroutines) if (co.owner == this) co.done = true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get => parentT; set => SetParent(value, true); }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var wasActive = gameObject.activeInHierarchy;
            var world = position;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            if (wasActive != gameObject.activeInHierarchy) gameObject.Notify(!wasActive);
        }

        public Vector3 position
        {
            // A parent at (10, 0, 0) with scale 2 and a child at local (1, 0, 0) give (11, 0, 0)
            // here but (12, 0, 0) in Unity. Parent rotation is ignored the same way, and
            // InverseTransformPoint only subtracts.
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        /// <summary>
        /// Uses the local rotation alone; Unity's world rotation and forward also apply every
        /// parent's rotation.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 forward => localRotation * new Vector3(0, 0, 1);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Searches direct children by exact name; Unity's Find also follows paths that contain
        /// '/'.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
        public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
        public Vector3 InverseTransformPoint(Vector3 world) => world - position;

        // Walks the children by index, as Unity does: a loop that re-parents children skips some.
        public IEnumerator GetEnumerator()
        {
            for (var i = 0; i < children.Count; i++) yield return children[i];
        }

        internal IEnumerable<GameObject> Descendants()
        {
            yield return gameObject;
            foreach (var c in children.ToArray())
                foreach (var g in c.Descendants()) yield return g;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Read as the local x and y; Unity measures it from the anchors, so the two agree only
        /// when the anchor point sits at the parent's pivot.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitFor;
        float resumeAt;
        int yieldFrame, yieldPass;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool AtEndOfFrame => waitFor is WaitForEndOfFrame;

        // A wait ends no earlier than the next frame, or for WaitForEndOfFrame the next end of frame.
        internal bool Ready(bool endOfFrame)
        {
            if (done || endOfFrame != AtEndOfFrame) return false;
            if (endOfFrame) return Host.pass > yieldPass;
            if (Time.frameCount <= yieldFrame && !(waitFor is Coroutine)) return false;
            switch (waitFor)
            {
                case WaitForSeconds _: return Time.time >= resumeAt;
                case Coroutine co: return co.done;
                case CustomYieldInstruction y: return !y.keepWaiting;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        // Runs the routine up to its next wait; a yielded IEnumerator runs nested.
        internal void Step()
        {
            while (!done)
            {
                if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
                var top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; return; }
                    continue;
                }
                waitFor = top.Current;
                if (waitFor is IEnumerator nested && !(waitFor is CustomYieldInstruction)) { stack.Push(nested); continue; }
                if (waitFor is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                yieldFrame = Time.frameCount;
                yieldPass = Host.pass;
                return;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
        public static float realtimeSinceStartup;
    }

    // The engine's part that the host drives: each Frame call is one frame of simulated time.
    public static class Host
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int pass, loading;
        internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();

        // Builds a scene or a prefab instance as the engine loads one: every field is set before
        // the components get Awake and OnEnable.
        public static void Load(Action build)
        {
            loading++;
            try { build(); } finally { loading--; }
            if (loading > 0) return;
            var loaded = pending.ToArray();
            pending.Clear();
            foreach (var mb in loaded)
                if (mb.gameObject.activeInHierarchy && !mb.awoken) mb.Enable();
        }

        // Tweens and other per-frame services get the scaled delta time once per frame.
        public static event Action<float> Tick;

        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            // This is the sum of unscaled steps, not the wall clock that Unity reads.
            Time.realtimeSinceStartup += dt;
            Time.frameCount++;
            var live = behaviours.Where(b => b.isActiveAndEnabled).ToList();
            foreach (var b in live) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            // Runs once per frame while time moves; Unity runs one call per fixedDeltaTime
            // elapsed. At dt = 1/60 that is 60 calls a second here against 50 at Unity's 0.02.
            if (Time.deltaTime > 0) Each(live, "FixedUpdate");
            Each(live, "Update");
            RunCoroutines(false);
            Tick?.Invoke(Time.deltaTime);
            Each(live, "LateUpdate");
            RunCoroutines(true);
        }

        public static void Run(float seconds, float dt = 1f / 60)
        {
            for (var t = 0f; t < seconds; t += dt) Frame(dt);
        }

        static void Each(List<MonoBehaviour> live, string method)
        {
            foreach (var b in live) if (b.started && b.isActiveAndEnabled) b.Call(method);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            pass++;
            foreach (var co in coroutines.ToArray()) if (co.Ready(endOfFrame)) co.Step();
            coroutines.RemoveAll(co => co.done);
        }
    }
}
