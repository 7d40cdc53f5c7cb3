// The engine's part, played for the example and the tests (the Unity player is not rebuilt):
// live objects, the messages, coroutines, frames and fixed steps, destroys, scene loads, input
// held per frame, contacts and clicks. Nothing in src/ calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly HashSet<object> held = new HashSet<object>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double fixedClock;
        internal static double clock;
        internal static string pendingScene;

        /// <summary>Builds the objects of a scene as it loads (the scene file's part).</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Exceptions the scripts threw; the engine logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static readonly List<string> LoadedScenes = new List<string>();
        /// <summary>
        /// Every frame here lasts exactly 1/60 s of unscaled time, where Unity measures the real
        /// time between frames, so Seconds(1) runs 60 frames.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        /// <summary>The pads connected, as Input.GetJoystickNames tells them.</summary>
        public static string[] Joysticks = new string[0];

        public static void Reset()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear(); routines.Clear(); assets.Clear(); held.Clear(); axes.Clear(); touching.Clear(); doomed.Clear();
            Errors.Clear(); LoadedScenes.Clear();
            SceneBuilder = null; pendingScene = null; Joysticks = new string[0]; clock = fixedClock = 0;
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Screen.Reset(); Cursor.Reset();
            Application.quitRequested = false; SceneManager.active = default;
            SteamManager.achievements.Clear();
        }

        /// <summary>Registers a prefab or resource for Resources.Load; a GameObject becomes an asset, not live.</summary>
        public static T Asset<T>(string path, T asset) where T : Object
        {
            if (asset is GameObject g) g.asset = true;
            assets[path] = asset;
            return asset;
        }

        public static void Hold(object keyButtonOrControl, bool down = true)
        {
            if (down) held.Add(keyButtonOrControl); else held.Remove(keyButtonOrControl);
        }
        public static void Axis(string name, float value) => axes[name] = value;
        /// <summary>Holds a key, button name or InControl control for one frame, then lets it go for one.</summary>
        public static void Press(object keyButtonOrControl)
        {
            Hold(keyButtonOrControl); Frame();
            Hold(keyButtonOrControl, false); Frame();
        }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++) Step();
        }
        public static void Seconds(float seconds) => Frame((int)Math.Ceiling(seconds / FrameTime));

        public static void Trigger(GameObject a, GameObject b, string phase = "Enter") =>
            Contact(a, b, "OnTrigger" + phase + "2D", (me, other) => other.GetComponent<Collider2D>());
        public static void Collide(GameObject a, GameObject b, string phase = "Enter") =>
            Contact(a, b, "OnCollision" + phase + "2D", (me, other) => new Collision2D(me, other));
        public static void Collide3D(GameObject a, GameObject b) =>
            Contact(a, b, "OnCollisionEnter", (me, other) => new Collision { gameObject = other });
        public static void Click(GameObject go) => SendAll(go, "OnMouseDown");

        static void Contact(GameObject a, GameObject b, string message, Func<GameObject, GameObject, object> arg)
        {
            // The messages go out whenever this is called, with no check that either object has a
            // collider or a Rigidbody2D, which Unity needs before it reports any contact.
            if (!a.activeInHierarchy || !b.activeInHierarchy) return;
            if (message.Contains("Enter")) { touching.Add((a, b)); touching.Add((b, a)); }
            if (message.Contains("Exit")) { touching.Remove((a, b)); touching.Remove((b, a)); }
            foreach (var (me, other) in new[] { (a, b), (b, a) })
            {
                SendAll(me, message, arg(me, other));
                // As in Unity, a child collider's contacts also reach its parent's rigidbody object.
                var body = me.GetComponentInParent<Rigidbody2D>();
                if (body && body.gameObject != me) SendAll(body.gameObject, message, arg(me, other));
            }
        }
        static void SendAll(GameObject go, string message, params object[] args)
        {
            foreach (var c in go.components.ToList()) if (!c.destroyed && go.activeInHierarchy) Send(c, message, args);
        }

        static void Step()
        {
            Input.Next();
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            Time.frameCount++;
            while (Time.fixedDeltaTime > 0 && fixedClock + Time.fixedDeltaTime <= clock + 1e-6)
            {
                fixedClock += Time.fixedDeltaTime;
                StartPending();
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Resume(r => r.waiting is WaitForFixedUpdate);
                Time.deltaTime = frameDelta;
            }
            StartPending();
            Broadcast("Update");
            Resume(r => r.frame < Time.frameCount && !(r.waiting is WaitForFixedUpdate || r.waiting is WaitForEndOfFrame)
                && (!(r.waiting is WaitForSeconds) || clock + 1e-6 >= r.resumeAt)
                && (!(r.waiting is Coroutine c) || c.done));
            Broadcast("LateUpdate");
            foreach (var cam in Object.FindObjectsOfType<Camera>()) SendAll(cam.gameObject, "OnPreCull");
            Resume(r => r.waiting is WaitForEndOfFrame);
            foreach (var d in doomed.Where(d => d.at <= clock).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            routines.RemoveAll(r => r.done || r.stopped);
            if (pendingScene != null) LoadNow();
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();
        static IEnumerable<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static bool Running(Behaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
        static void Broadcast(string message)
        {
            foreach (var b in Behaviours()) if (Running(b)) Send(b, message);
        }
        // Until none is left: a behaviour made during a Start (the arm that SpawnPlayer makes) starts before its first update.
        static void StartPending()
        {
            for (bool more = true; more;)
            {
                more = false;
                foreach (var b in Behaviours())
                    if (!b.started && Running(b))
                    {
                        b.started = more = true;
                        Send(b, "Start");
                    }
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour mb)) return;
            var m = Method(c.GetType(), message);
            if (m == null) return;
            try
            {
                var result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator e) Run(mb, e);
            }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }
        static void Log(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was != now) Walk(go.transform, now, true);
        }
        static void Walk(Transform t, bool now, bool top)
        {
            if (!top && !t.gameObject.active) return;
            foreach (var c in t.gameObject.components.ToList())
            {
                if (now) Wake(c);
                else
                {
                    if (c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
                    Stop(c);
                }
            }
            foreach (var child in t.children.ToList()) Walk(child, now, false);
        }
        internal static void Stop(Component c, Func<Coroutine, bool> which = null) =>
            routines.Where(r => r.owner == c && (which == null || which(r))).ToList().ForEach(r => r.stopped = true);

        internal static void Destroy(Object o, float t)
        {
            if (o is null) return;
            doomed.Add((o, clock + t));
        }
        static void Kill(Object o)
        {
            if (!o) return;
            if (o is Component c)
            {
                // Destroying a Transform does nothing here, whereas Unity also refuses it but logs
                // an error.
                if (c is Transform) return;
                Retire(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)o;
            bool wasActive = go.activeInHierarchy;
            foreach (var t in go.transform.Subtree().ToList())
            {
                foreach (var comp in t.gameObject.components.ToList()) Retire(comp, wasActive && t.gameObject.activeInHierarchy);
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            go.transform.parent?.children.Remove(go.transform);
        }
        static void Retire(Component c, bool active)
        {
            if (active && c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
            if (c.awoken) Send(c, "OnDestroy");
            Stop(c);
            c.destroyed = true;
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Coroutine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return r;
        }
        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var r in routines.ToList())
                if (!r.done && !r.stopped && ready(r)) Advance(r);
        }
        static void Advance(Coroutine r)
        {
            while (true)
            {
                if (r.stopped || !r.owner) { r.done = true; return; }
                var top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Log(e); r.done = true; return; }
                if (!more)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) { r.done = true; return; }
                    continue;
                }
                if (top.Current is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.waiting = top.Current;
                r.frame = Time.frameCount;
                if (r.waiting is WaitForSeconds w) r.resumeAt = clock + w.seconds;
                return;
            }
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList()) Kill(g);
            SceneManager.active = new Scene(name, SceneManager.BuildIndex(name));
            LoadedScenes.Add(name);
            SceneBuilder?.Invoke(name);
            foreach (var b in Behaviours()) Send(b, "OnLevelWasLoaded", SceneManager.active.buildIndex);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copies = new List<(Component from, Component to)>();
            var root = CopyTree(source.transform, map, copies);
            foreach (var (from, to) in copies) CopyFields(from, to, map);
            root.name = source.name + "(Clone)";
            if (position == null && source.transform.parent != null)
            {
                root.transform.localPosition = source.transform.position;
                root.transform.localRotation = source.transform.rotation;
            }
            foreach (var t in root.transform.Subtree()) t.gameObject.asset = false;
            if (parent != null) root.transform.SetParent(parent, false);
            if (position != null)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation.Value;
            }
            ActiveChanged(root, false);
            return original is GameObject ? root : map[original];
        }
        static GameObject CopyTree(Transform t, Dictionary<Object, Object> map, List<(Component, Component)> copies)
        {
            var g = new GameObject(t.name, t is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
            { tag = t.gameObject.tag, layer = t.gameObject.layer, active = t.gameObject.active, asset = true };
            map[t.gameObject] = g;
            map[t] = g.transform;
            g.transform.localPosition = t.localPosition;
            g.transform.localRotation = t.localRotation;
            g.transform.localScale = t.localScale;
            foreach (var c in t.gameObject.components.Where(c => !(c is Transform)))
            {
                var copy = g.AddComponent(c.GetType());
                map[c] = copy;
                copies.Add((c, copy));
            }
            foreach (var child in t.children) CopyTree(child, map, copies).transform.SetParent(g.transform, false);
            return g;
        }
        /// <summary>
        /// Unlike Unity's Instantiate, which copies only serialized fields, this copies every
        /// instance field, private and non-serialized ones included. A field that holds an instance
        /// of some other class is skipped and keeps the new component's own value, where Unity
        /// would copy a serializable one.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).on = b.on;
            for (var type = from.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    Type ft = f.FieldType;
                    if (v is Object o) f.SetValue(to, map.TryGetValue(o, out var m) ? m : o);
                    else if (v is Array a)
                    {
                        var copy = Array.CreateInstance(ft.GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) copy.SetValue(a.GetValue(i) is Object e && map.TryGetValue(e, out var me) ? me : a.GetValue(i), i);
                        f.SetValue(to, copy);
                    }
                    else if (v is IList list && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var copy = (IList)Activator.CreateInstance(ft);
                        foreach (var e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e);
                        f.SetValue(to, copy);
                    }
                    else if (v == null || ft.IsValueType || ft == typeof(string)) f.SetValue(to, v);
                }
        }
    }
}
