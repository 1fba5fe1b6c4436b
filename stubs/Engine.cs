// Stand-in for the Unity 4 player loop: frames, engine messages, timers, coroutines, scenes and contacts, with the host's entry points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        internal static object levelToLoad;
        internal static int building, frame;
        internal static bool prefabMode;
        internal static double time;
        internal static KeyCode? keyDown;
        public static bool quit;

        public static IEnumerable<GameObject> Objects => objects;

        public static void Log(string line) => Console.WriteLine(line);

        internal static void Error(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Log(e.GetType().Name + ": " + e.Message);
        }

        internal static void Safe(Action action)
        {
            try { action(); } catch (Exception e) { Error(e); }
        }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) Kill(go);
            sceneNames.Clear(); scenes.Clear(); prefabs.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear(); nextFrame.Clear();
            PlayerPrefs.prefs.Clear();
            levelToLoad = null; keyDown = null; quit = false; time = 0; frame = 0; Time.timeScale = 1;
            Application.loadedLevel = -1; Application.loadedLevelName = null;
            HZIncentivizedAd.Reset(); ChartboostSDK.Chartboost.cached = false; Advertisements.Advertisement.ready = false;
            OnePF.OpenIAB.answerPaid = false;
        }

        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            scenes[name] = build;
        }

        // Builds a prefab: kept out of the scene, never woken; registered for Resources.Load under resourceName, if one is given.
        public static GameObject Prefab(string resourceName, Func<GameObject> build)
        {
            prefabMode = true; building++;
            try
            {
                var go = build();
                if (resourceName != null) prefabs[resourceName] = go;
                return go;
            }
            finally { prefabMode = false; building--; }
        }

        internal static void Later(Action action) => nextFrame.Add(action);

        public static void PressKey(KeyCode key)
        {
            keyDown = key;
            Frame();
        }

        public static void Run(float seconds)
        {
            // Frames are counted, not timed: 0.51 s gives Math.Round(30.6) = 31 frames.
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !quit; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly one sixtieth of a second of scaled time, so deltaTime is
            // 1/60 at timeScale 1 and 0 at timeScale 0, whereas Unity measures it from the real
            // frame time.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            var live = StartScripts();
            foreach (var c in live)
                if (c.started && Running(c)) Send(c, "Update");
            var later = nextFrame;
            nextFrame = new List<Action>();
            later.ForEach(Safe);
            foreach (var i in invokes.ToArray())
            {
                if (i.due > time || !invokes.Contains(i)) continue;
                if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
                if (i.owner is null) Object.Destroy(i.target);
                else if (i.owner.destroyed) invokes.Remove(i);
                else Send(i.owner, i.method);
            }
            foreach (var co in coroutines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (co.wait is WaitForSeconds ? time >= co.until : co.wait is Coroutine inner ? inner.done : frame > co.frame) Step(co);
            }
            keyDown = null;
            while (doomed.Count > 0 || levelToLoad != null)
            {
                foreach (var o in doomed.ToArray()) { doomed.Remove(o); Kill(o); }
                if (levelToLoad == null) continue;
                var level = levelToLoad;
                levelToLoad = null;
                Load(level);
            }
        }

        // Starts the scripts that have not started yet, as at the top of a frame; returns the live scripts.
        public static Component[] StartScripts()
        {
            var live = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).Where(c => c is MonoBehaviour).ToArray();
            foreach (var c in live)
                if (!c.started && Running(c)) { c.started = true; Send(c, "Start"); }
            return live;
        }

        static bool Running(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && Enabled(c);

        internal static bool Enabled(Component c) => !(c is Behaviour b) || b.enabled;

        internal static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); } catch (Exception e) { Error(e); more = false; }
            if (!more) { co.done = true; coroutines.Remove(co); return; }
            co.wait = co.routine.Current;
            co.frame = frame;
            if (co.wait is WaitForSeconds w) co.until = time + w.seconds;
        }

        static void Load(object level)
        {
            int index = level is int i ? i : sceneNames.IndexOf((string)level);
            if (index < 0 || index >= sceneNames.Count) { Log("Error: scene " + level + " is not in the build"); return; }
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.keep) Kill(go);
            Application.loadedLevel = index;
            Application.loadedLevelName = sceneNames[index];
            Log("[scene] " + sceneNames[index]);
            int first = objects.Count;
            Build(scenes[sceneNames[index]]);
            foreach (var go in objects.Skip(first).ToArray())
                foreach (var s in go.components.OfType<AudioSource>())
                    if (s.playOnAwake && Running(s)) s.Play();
        }

        // Builds objects with their fields set before any of them wakes, as a scene load or Instantiate does.
        internal static void Build(Action build)
        {
            building++;
            try { build(); } finally { building--; }
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null) Wake(go, false);
        }

        internal static void Wake(GameObject go, bool reenable)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
            {
                bool fresh = !c.awoken;
                if (fresh) { c.awoken = true; Send(c, "Awake"); }
                if ((fresh || reenable) && !c.destroyed && Enabled(c)) Send(c, "OnEnable");
            }
            foreach (var child in go.transform.children.ToArray()) Wake(child.gameObject, reenable);
        }

        internal static void Sleep(GameObject go)
        {
            if (!go.active) return;
            foreach (var c in go.components.ToArray())
                if (c.awoken && Enabled(c)) Send(c, "OnDisable");
            foreach (var child in go.transform.children.ToArray()) Sleep(child.gameObject);
        }

        internal static void Doom(Object o)
        {
            if (!(o is null) && !doomed.Contains(o)) doomed.Add(o);
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
                if (go.activeInHierarchy) Sleep(go);
                foreach (var c in go.components) c.destroyed = true;
                go.transform.parent = null;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c.awoken && Running(c)) Send(c, "OnDisable");
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        // Calls a script's method by name, public or private; false when the component has none.
        internal static bool Send(Component c, string name, object arg = null, bool hasArg = false)
        {
            if (!(c is MonoBehaviour)) return false;
            var type = c.GetType();
            if (!methods.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
                methods[(type, name)] = found = list.ToArray();
            }
            if (found.Length == 0) return false;
            var method = found.FirstOrDefault(m => m.GetParameters().Length == (hasArg ? 1 : 0)) ?? found[0];
            var args = method.GetParameters().Length == 1 ? new[] { arg } : null;
            Safe(() => method.Invoke(c, args));
            return true;
        }

        internal static Object Clone(Object original, Vector3? position)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = null;
            Build(() =>
            {
                copy = Copy(source.transform, null, map).gameObject;
                // Copies every instance field, private ones included, whereas Unity's Instantiate
                // copies only serialized fields; references into the copied hierarchy are remapped
                // to the copies.
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component from && !(from is Transform))
                        for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                                f.SetValue(pair.Value, Map(f.GetValue(from), map));
                copy.name = source.name + "(Clone)";
                if (position.HasValue) copy.transform.position = position.Value;
            });
            return (Object)map[original];
        }

        static Transform Copy(Transform from, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(from.name) { tag = from.gameObject.tag };
            go.active = from.gameObject.active;
            map[from.gameObject] = go;
            map[from] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = from.localPosition;
            go.transform.localScale = from.localScale;
            foreach (var c in from.gameObject.components)
                if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
            foreach (var child in from.children) Copy(child, go.transform, map);
            return go.transform;
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value != null && map.TryGetValue(value, out var mapped)) return mapped;
            if (!(value is Array array) || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
            var copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
            return copy;
        }

        // Reports a contact as the physics engine would: both objects' scripts hear of the other, unless either collider is off.
        public static bool Contact(GameObject a, GameObject b, string message)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            // Unlike Unity's physics, no Rigidbody or layer is checked: any two active objects
            // with enabled colliders make contact.
            if (!a.activeInHierarchy || !b.activeInHierarchy || ca == null || cb == null || !ca.enabled || !cb.enabled) return false;
            bool trigger = message.StartsWith("OnTrigger");
            // The Collision here carries only gameObject; contacts, relative velocity and the
            // other members Unity fills stay at their defaults.
            foreach (var c in a.components.ToArray()) Send(c, message, trigger ? (object)cb : new Collision { gameObject = b }, true);
            foreach (var c in b.components.ToArray()) Send(c, message, trigger ? (object)ca : new Collision { gameObject = a }, true);
            return true;
        }
    }

    internal class Invocation
    {
        public MonoBehaviour owner;
        public Object target;
        public string method;
        public double due;
        public float rate;
    }
}
