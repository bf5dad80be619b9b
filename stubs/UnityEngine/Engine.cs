// Stand-in for the Unity engine's player loop: a plain, deterministic frame loop written for this
// project. The host and the tests call Engine.Frame(); time advances by a fixed step each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 30f;
        internal const string DontDestroyScene = "DontDestroyOnLoad";
        internal static string CurrentSceneName;
        internal static bool CreatingAsset;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> live = new List<Component>();
        static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static List<Component> loading;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Forgets every object and coroutine, for a fresh start of the game.</summary>
        public static void Reset()
        {
            if (Resetting != null) Resetting();
            foreach (var g in objects) g.destroyed = true;
            foreach (var c in live) c.destroyed = true;
            objects.Clear(); live.Clear(); coroutines.Clear(); pendingDestroy.Clear();
            loading = null; CurrentSceneName = null; CreatingAsset = false;
            ActiveScene = null;
            SceneManagement.SceneManager.Clear();
            Time.Reset();
            Input.Clear();
            Application.QuitRequested = false;
        }

        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed && !g.isAsset).ToList(); }
        internal static IEnumerable<GameObject> Roots() { return LiveObjects().Where(g => g.transform.parent == null); }
        public static IEnumerable<GameObject> RootsOfScene(string scene) { return Roots().Where(g => g.sceneName == scene); }
        public static IEnumerable<GameObject> ActiveRoots() { return Roots().Where(g => g.activeSelf); }

        internal static IEnumerable<Object> FindLive(Type type)
        {
            if (type == typeof(GameObject)) return LiveObjects().Where(g => g.activeInHierarchy).Cast<Object>();
            return live.Where(c => !c.destroyed && type.IsInstanceOfType(c) && c.go.activeInHierarchy
                && (!(c is Behaviour) || ((Behaviour)c).enabled)).Cast<Object>().ToList();
        }

        internal static Transform TransformOf(Object o) { return o is GameObject ? ((GameObject)o).transform : ((Component)o).transform; }

        // ---- loading: objects built together get Awake / OnEnable after all of them exist ----

        /// <summary>Builds objects as a scene or a layout would, filling saved references, then wakes them.</summary>
        public static void Load(string sceneName, Action build)
        {
            var outer = loading; var outerScene = CurrentSceneName;
            loading = new List<Component>();
            CurrentSceneName = sceneName;
            try { build(); }
            finally
            {
                var batch = loading;
                loading = outer; CurrentSceneName = outerScene;
                foreach (var c in batch) SavedReferences.Fill(c);
                foreach (var c in batch) if (!c.destroyed && c.go.activeInHierarchy) Awake(c);
                foreach (var c in batch) if (!c.destroyed && c.go.activeInHierarchy) Enable(c);
            }
        }

        internal static Component AddComponentInternal(GameObject go, Type type)
        {
            if (type == typeof(Transform) && go.components.Count > 0) return go.transform;
            Component c;
            if (type == typeof(RectTransform) && go.components.Count > 0)
            {
                if (go.transform is RectTransform) return go.transform;
                var old = go.transform;
                c = new RectTransform { go = go, parentValue = old.parentValue, localPosition = old.localPosition };
                ((Transform)c).children.AddRange(old.children);
                foreach (var ch in old.children) ch.parentValue = (Transform)c;
                if (old.parentValue != null) old.parentValue.children[old.parentValue.children.IndexOf(old)] = (Transform)c;
                go.components[0] = c;
                return c;
            }
            c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            if (go.components.Count == 0) objects.Add(go);
            go.components.Add(c);
            if (go.isAsset) return c;
            live.Add(c);
            if (loading != null) { loading.Add(c); return c; }
            if (go.activeInHierarchy) { Awake(c); Enable(c); }
            return c;
        }

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message method (Awake, Start, a name given to Invoke...) if the object has one.</summary>
        internal static object Call(object target, string name, object arg)
        {
            var m = Method(target.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        static void Awake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Call(c, "Awake", null);
        }

        internal static void Enable(Component c)
        {
            if (!(c is Behaviour) || !((Behaviour)c).enabled || c.enabledCalled) return;
            c.enabledCalled = true;
            Call(c, "OnEnable", null);
        }

        internal static void Disable(Component c)
        {
            if (!c.enabledCalled) return;
            c.enabledCalled = false;
            StopAllCoroutines(c as MonoBehaviour);
            Call(c, "OnDisable", null);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            var comps = go.transform.SelfAndDescendants().Where(t => t.gameObject.activeSelf || t.gameObject == go)
                .SelectMany(t => t.gameObject.components).ToList();
            if (nowActive)
            {
                foreach (var c in comps) if (c.go.activeInHierarchy) Awake(c);
                foreach (var c in comps) if (c.go.activeInHierarchy) Enable(c);
            }
            else foreach (var c in comps) Disable(c);
        }

        // ---- destroy ----

        internal static void DestroyLater(Object obj, float t) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyComponent(c);
                if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
                return;
            }
            var comp = obj as Component;
            if (comp != null) { DestroyComponent(comp); comp.go.components.Remove(comp); return; }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            Disable(c);
            if (c.awoken) Call(c, "OnDestroy", null);
            c.destroyed = true;
            live.Remove(c);
            foreach (var x in coroutines.Where(x => x.owner == c).ToList()) Finish(x);
        }

        // ---- clone (Instantiate) ----

        internal static Object Clone(Object original, Transform parent)
        {
            var srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            var outerLoading = loading;
            loading = new List<Component>();
            var outerScene = CurrentSceneName;
            CurrentSceneName = parent != null ? parent.gameObject.sceneName : (CurrentSceneName ?? ActiveScene);
            GameObject copy;
            try
            {
                copy = CloneTree(srcGo, map);
                copy.name = srcGo.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component && !(pair.Key is Transform)) Remap((Component)pair.Key, (Component)pair.Value, map);
            }
            finally
            {
                var batch = loading;
                loading = outerLoading; CurrentSceneName = outerScene;
                if (outerLoading != null) outerLoading.AddRange(batch);
                else
                {
                    foreach (var c in batch) if (!c.destroyed && c.go.activeInHierarchy) Awake(c);
                    foreach (var c in batch) if (!c.destroyed && c.go.activeInHierarchy) Enable(c);
                }
            }
            return original is GameObject ? (Object)copy : (Object)map[original];
        }

        internal static string ActiveScene;

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeSelfValue = src.activeSelfValue;
            map[src] = go;
            if (src.transform is RectTransform) go.AddComponent<RectTransform>();
            var t = go.transform; var st = src.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            map[st] = t;
            foreach (var c in src.components.Skip(1))
            {
                // Every field is copied by MemberwiseClone, private and unserialized ones
                // included, and reference-type values such as lists stay shared with the original
                // unless Remap replaces them. Unity's Instantiate instead builds a fresh instance
                // and copies only serialized fields.
                var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                copy.go = go; copy.awoken = copy.started = copy.enabledCalled = false;
                typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, ++Object.nextId);
                go.components.Add(copy);
                map[c] = copy;
                live.Add(copy);
                loading.Add(copy);
            }
            foreach (var child in st.children)
            {
                var cc = CloneTree(child.gameObject, map);
                cc.transform.parentValue = t;
                t.children.Add(cc.transform);
            }
            return go;
        }

        /// <summary>References into the copied tree point at the copies, as Instantiate does.</summary>
        static void Remap(Component src, Component copy, Dictionary<object, object> map)
        {
            // Only some field shapes are pointed at the copies: direct Object references, arrays
            // of non-primitive structs (their public fields), UnityEvents, and lists or Object
            // arrays. A reference held inside a nested class instance still points into the
            // original tree, whereas Unity remaps every serialized reference in the copied
            // hierarchy.
            for (var type = copy.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(copy);
                    object mapped;
                    if (v is Object && map.TryGetValue(v, out mapped)) f.SetValue(copy, mapped);
                    else if (v is Array && v.GetType().GetElementType().IsValueType && !v.GetType().GetElementType().IsPrimitive)
                    {
                        var fresh = (Array)((Array)v).Clone();
                        for (int i = 0; i < fresh.Length; i++)
                        {
                            var item = fresh.GetValue(i);
                            foreach (var ef in item.GetType().GetFields())
                                if (ef.GetValue(item) != null && map.TryGetValue(ef.GetValue(item), out mapped)) ef.SetValue(item, mapped);
                            fresh.SetValue(item, i);
                        }
                        f.SetValue(copy, fresh);
                    }
                    else if (v is UnityEngine.Events.UnityEventBase)
                        f.SetValue(copy, ((UnityEngine.Events.UnityEventBase)v).CopyFor(d => d.Target is Layout.SavedCall
                            ? ((Layout.SavedCall)d.Target).For(d, o => { object m; return o != null && map.TryGetValue(o, out m) ? m : o; }) : d));
                    else if (v is IList && !(v is Array && !typeof(Object).IsAssignableFrom(v.GetType().GetElementType())) && f.FieldType.IsGenericType || v is Object[])
                    {
                        var list = (IList)v;
                        IList fresh = v is Array ? (IList)((Array)v).Clone() : (IList)Activator.CreateInstance(v.GetType(), list);
                        for (int i = 0; i < fresh.Count; i++)
                            if (fresh[i] != null && map.TryGetValue(fresh[i], out mapped)) fresh[i] = mapped;
                        f.SetValue(copy, fresh);
                    }
                }
        }

        // ---- coroutines ----

        internal class CoroutineState
        {
            public MonoBehaviour owner;
            public IEnumerator root;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waitingOn;
            public float until;
            public int frame;
            public bool done;
            public Coroutine handle;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var state = new CoroutineState { owner = owner, root = routine };
            state.handle = new Coroutine { state = state };
            state.stack.Push(routine);
            coroutines.Add(state);
            Advance(state, false);
            return state.handle;
        }

        internal static void StopCoroutine(Coroutine c) { if (c != null) Finish(c.state); }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine) { foreach (var s in coroutines.Where(x => x.owner == owner && x.root == routine).ToList()) Finish(s); }
        internal static void StopAllCoroutines(MonoBehaviour owner) { if (owner != null) foreach (var s in coroutines.Where(x => x.owner == owner).ToList()) Finish(s); }
        static void Finish(CoroutineState s) { s.done = true; coroutines.Remove(s); }

        static bool Ready(CoroutineState s, bool endOfFrame)
        {
            var w = s.waitingOn;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= s.until;
            if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= s.until;
            if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
            if (w is Coroutine) return ((Coroutine)w).state.done;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return true;
        }

        /// <summary>Runs a coroutine on to its next yield; nested enumerators run inside it.</summary>
        static void Advance(CoroutineState s, bool endOfFrame)
        {
            while (!s.done && s.stack.Count > 0)
            {
                var top = s.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(s); return; }
                if (!moved)
                {
                    s.stack.Pop();
                    if (s.stack.Count == 0) { Finish(s); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator) { s.stack.Push((IEnumerator)y); continue; }
                s.waitingOn = y;
                s.frame = Time.frameCount;
                if (y is WaitForSeconds) s.until = Time.time + ((WaitForSeconds)y).seconds;
                if (y is WaitForSecondsRealtime) s.until = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)y).seconds;
                if (Ready(s, endOfFrame) && (y is Coroutine || y is AsyncOperation || y is CustomYieldInstruction)) continue;
                return;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var s in coroutines.ToList())
            {
                if (s.done || s.owner.destroyed || !s.owner.gameObject.activeInHierarchy) continue;
                if (!endOfFrame && s.frame == Time.frameCount) continue;
                if (Ready(s, endOfFrame)) { s.waitingOn = null; Advance(s, endOfFrame); }
            }
        }

        // ---- the frame ----

        public static event Action BeforeUpdate;
        /// <summary>Called when Reset starts, so frame-driven libraries (tweens) drop what they hold.</summary>
        public static event Action Resetting;

        /// <summary>One frame: Start, Update, coroutines, LateUpdate, end of frame, destroys.</summary>
        public static void Frame()
        {
            Time.Advance();
            if (BeforeUpdate != null) BeforeUpdate();
            foreach (var c in live.ToList())
            {
                if (c.started || c.destroyed || !c.awoken || !IsRunning(c)) continue;
                c.started = true;
                var r = Call(c, "Start", null) as IEnumerator;
                if (r != null) StartCoroutine((MonoBehaviour)c, r);
            }
            // Update and LateUpdate are the only per-frame messages sent here. Unlike Unity's
            // player loop, a frame has no FixedUpdate, physics or rendering step.
            Each("Update");
            RunCoroutines(false);
            Each("LateUpdate");
            RunCoroutines(true);
            foreach (var p in pendingDestroy.ToList())
                if (p.Value <= Time.time) { pendingDestroy.Remove(p); DestroyNow(p.Key); }
            Input.Clear();
        }

        static bool IsRunning(Component c) { return c is Behaviour && ((Behaviour)c).enabled && c.go.activeInHierarchy; }

        static void Each(string message)
        {
            foreach (var c in live.ToList())
                if (c.started && !c.destroyed && IsRunning(c)) Call(c, message, null);
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal Engine.CoroutineState state; }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return !_predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return _predicate(); } }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Reads only 0 or 1 here, while Unity reports intermediate progress as an operation runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public bool allowSceneActivation = true;
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Always Step, whatever timeScale is, whereas Unity reports the real unscaled length of
        /// the last frame.
        /// </summary>
        public static float unscaledDeltaTime { get { return Engine.Step; } }
        /// <summary>
        /// Returns the same sum of fixed steps as unscaledTime, not wall-clock time as in Unity. So
        /// a WaitForSecondsRealtime ends after a set number of frames, however long those frames
        /// really take.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        /// <summary>
        /// Returns time, which no scene load resets here; Unity counts this from the most recent
        /// level load.
        /// </summary>
        public static float timeSinceLevelLoad { get { return time; } }
        public static float fixedDeltaTime = Engine.Step;
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;

        internal static void Advance()
        {
            frameCount++;
            // Every frame lasts exactly Step scaled by timeScale, where Unity measures each
            // frame's real length. At timeScale 0.5, deltaTime is 1/60 and time grows by 1/60 a
            // frame, while unscaledTime still grows by 1/30.
            deltaTime = Engine.Step * timeScale;
            time += deltaTime;
            unscaledTime += Engine.Step;
        }

        internal static void Reset() { time = 0; deltaTime = 0; unscaledTime = 0; frameCount = 0; timeScale = 1f; }
    }
}
