// The host's part of the Unity stand-in: what the engine does (the frame loop, message methods,
// Instantiate, Destroy, Invoke, scene loads) and what a player's devices feed it (keys, axes,
// mouse). A run or test drives it: build objects, press keys, run frames, read what was recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
    public static class Host
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<(UnityEngine.Object obj, float due)> toDestroy = new List<(UnityEngine.Object, float)>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly HashSet<GameObject> assets = new HashSet<GameObject>();
        static object pendingScene;
        static float fixedAccumulator;

        class Invocation { public MonoBehaviour target; public string method; public float due; }

        // ---- what was recorded ----
        /// <summary>The active scene's name, or its build index as text when it was loaded by index.</summary>
        public static string scene = "";
        public static int sceneIndex;
        public static bool quit;
        public static readonly List<string> urls = new List<string>();
        /// <summary>Each clip an AudioSource was asked to play, by clip name.</summary>
        public static readonly List<string> sounds = new List<string>();
        public static int frame;

        // ---- devices ----
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
        static HashSet<string> downNext = new HashSet<string>(), upNext = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string inputString = "", inputStringNext = "";
        public static string[] joysticks = new string[0];
        public static Vector3 mousePosition;

        /// <summary>Holds a key (a Unity key name such as "d", "space", "mouse 0") from the next frame on.</summary>
        public static void Press(string key) { key = key.ToLowerInvariant(); held.Add(key); downNext.Add(key); inputStringNext += key.Length == 1 ? key : ""; }
        public static void Press(KeyCode key) => Press(Input.Name(key));
        public static void Release(string key) { key = key.ToLowerInvariant(); held.Remove(key); upNext.Add(key); }
        public static void Release(KeyCode key) => Release(Input.Name(key));
        public static void SetAxis(string axis, float value) => axes[axis] = value;

        public static IReadOnlyList<GameObject> Objects => objects.Where(InScene).ToList();

        /// <summary>Empties the world and every record, for a new run or test.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) g.destroyed = true;
            objects.Clear(); awoken.Clear(); started.Clear(); toDestroy.Clear(); invokes.Clear(); assets.Clear();
            pendingScene = null; fixedAccumulator = 0; scene = ""; sceneIndex = 0; quit = false; urls.Clear(); sounds.Clear(); frame = 0;
            held.Clear(); down.Clear(); up.Clear(); downNext.Clear(); upNext.Clear(); axes.Clear(); inputString = inputStringNext = "";
            joysticks = new string[0]; mousePosition = Vector3.zero;
            Time.Reset(); PlayerPrefs.DeleteAll(); Screen.Reset(); Cursor.visible = true; QualitySettings.vSyncCount = 1;
            Camera.main_ = null; UnityEngine.Random.InitState(1);
            Steamworks.SteamUserStats.achievements.Clear();
        }

        /// <summary>An object kept out of the scene, as a prefab asset is: not found, not run, only instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            assets.Add(g);
            return g;
        }

        /// <summary>Runs n frames: Start, FixedUpdate and the physics step, Update, LateUpdate, due Invokes, Destroys, scene load.</summary>
        public static void Run(int n = 1)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        static void Frame()
        {
            down = downNext; up = upNext; downNext = new HashSet<string>(); upNext = new HashSet<string>();
            inputString = inputStringNext; inputStringNext = "";
            Starts();
            fixedAccumulator += Time.deltaTime;   // a fixedDeltaTime longer than a frame leaves frames with no physics step
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Each("FixedUpdate");
                foreach (var rb in Live<Rigidbody2D>()) rb.Step(Time.fixedDeltaTime);
            }
            Starts();
            Each("Update");
            Each("LateUpdate");
            Time.time += Time.deltaTime;
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || inv.due > Time.time + 1e-5f) continue;
                invokes.Remove(inv);
                if (inv.target) Call(inv.target, inv.method);
            }
            foreach (var d in toDestroy.ToList())
            {
                if (d.due > Time.time + 1e-5f) continue;
                toDestroy.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingScene != null)
            {
                var s = pendingScene; pendingScene = null;
                foreach (var g in objects.Where(g => InScene(g) && g.transform.parent == null).ToList()) DestroyNow(g);
                // Loading by name gives a sceneIndex of -1, and loading by index gives the index
                // as text for the scene name; Unity reports the scene's real build index and name
                // either way.
                if (s is int idx) { sceneIndex = idx; scene = idx.ToString(); } else { scene = (string)s; sceneIndex = -1; }
            }
            frame++;
        }

        static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(g => InScene(g) && g.activeInHierarchy).SelectMany(g => g.components.ToList()).OfType<T>()
                   .Where(c => !c.destroyed && (!(c is Behaviour b) || b.enabled)).ToList();

        static void Starts()
        {
            foreach (var mb in Live<MonoBehaviour>())
                if (!started.Contains(mb) && !mb.destroyed && mb.isActiveAndEnabled) { started.Add(mb); Call(mb, "Start"); }
        }

        static void Each(string message)
        {
            foreach (var mb in Live<MonoBehaviour>())
                if (started.Contains(mb) && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, message);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        /// <summary>The message method of that name on the class or, failing it, its nearest base that has one; private ones too.</summary>
        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        internal static void Call(Component c, string name, object arg = null, bool hasArg = false)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return;
            var ps = m.GetParameters();
            // An exception thrown by a message method comes out of Run and ends the frame there.
            // Unity logs such an exception and goes on calling the other scripts.
            try
            {
                m.Invoke(c, ps.Length == 0 ? null : new[] { hasArg || arg != null ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
            }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Send(GameObject g, string name, object arg, bool hasArg)
        {
            if (!g.activeInHierarchy) return;
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed) Call(mb, name, arg, hasArg);
        }

        internal static bool InScene(GameObject g) => !g.destroyed && !assets.Contains(g.transform.root.gameObject);

        internal static void Register(GameObject g) => objects.Add(g);

        internal static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.TrimStart('/').Split('/', 2);
                var root = objects.FirstOrDefault(g => InScene(g) && g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
                var t = root?.transform.Find(parts[1]);
                return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
            }
            return objects.FirstOrDefault(g => InScene(g) && g.name == name && g.activeInHierarchy);
        }

        internal static void Added(Component c)
        {
            if (!InScene(c.gameObject) || !c.gameObject.activeInHierarchy) return;
            if (c is MonoBehaviour mb) Wake(mb);
            if (c is UnityEngine.Video.VideoPlayer vp) vp.Awake();
        }

        static void Wake(MonoBehaviour mb)
        {
            if (awoken.Add(mb)) Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            if (!InScene(g)) return;
            // Every script under g gets woken here, or gets OnDisable, even on children that are
            // inactive themselves. Unity only wakes scripts whose objects end up active in the
            // hierarchy, and leaves already inactive children alone when a parent is deactivated.
            foreach (var mb in Tree(g).SelectMany(x => x.components.OfType<MonoBehaviour>()).ToList())
            {
                if (nowActive) Wake(mb);
                else if (mb.enabled && awoken.Contains(mb)) Call(mb, "OnDisable");
            }
        }

        static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        internal static void ScheduleDestroy(UnityEngine.Object obj, float t) => toDestroy.Add((obj, Time.time + t));

        /// <summary>
        /// Destroying a Transform here destroys its whole GameObject. Unity refuses to destroy a
        /// Transform component and logs an error instead.
        /// </summary>
        internal static void DestroyNow(UnityEngine.Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var ch in g.transform.children.ToList()) DestroyNow(ch.gameObject);
                foreach (var c in g.components.ToList()) DestroyComponent(c);
                g.transform.parent_?.children.Remove(g.transform);
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && awoken.Contains(mb))
            {
                if (mb.isActiveAndEnabled) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            invokes.RemoveAll(i => ReferenceEquals(i.target, c));
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time) =>
            invokes.Add(new Invocation { target = mb, method = method, due = Time.time + time });

        internal static void LoadScene(object nameOrIndex) => pendingScene = nameOrIndex;

        // ---- Instantiate ----
        internal static UnityEngine.Object Clone(UnityEngine.Object original, Vector3? pos, Quaternion? rot, Transform parent)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcRoot = original is GameObject g0 ? g0 : ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            var root = CopyTree(srcRoot, map);
            root.name = srcRoot.name + "(Clone)";
            if (parent != null) root.transform.SetParent(parent, false);
            if (pos.HasValue) { root.transform.position = pos.Value; root.transform.rotation = rot.Value; }
            foreach (var pair in map.ToList())
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            foreach (var g in Tree(root).Where(x => x.activeInHierarchy).ToList())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
            return (UnityEngine.Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag };
            g.activeSelf_ = src.activeSelf_;
            map[src] = g; map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject_ = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var ch in src.transform.children.ToList())
            {
                var cg = CopyTree(ch.gameObject, map);
                cg.transform.parent_ = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            bool script = src.GetType().Namespace?.StartsWith("UnityEngine") != true;
            for (var t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields of scripts are never copied, even ones marked SerializeField.
                    // Unity's Instantiate copies those fields to the clone.
                    if (script && !f.IsPublic) continue;
                    if (f.IsInitOnly || f.Name == "gameObject_") continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out var m)) return m;
            if (v is Array a && !(v is string))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in list) copy.Add(Remap(x, map));
                return copy;
            }
            // Any other reference is shared with the original, such as a Dictionary or an instance
            // of a plain serializable class. Unity gives the clone its own copy of a serializable
            // class, and leaves a field it cannot serialize at the value the new instance's
            // initializer sets.
            return v;
        }
    }
}
