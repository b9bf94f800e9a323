// Stand-in for the Unity engine's player loop: the live objects, their messages (Awake, OnEnable,
// Start, FixedUpdate, Update, LateUpdate, OnTriggerEnter2D), coroutines, invokes, deferred
// destroys, box trigger contacts, prefabs, resources and scene loads, one fixed 0.02 s frame at a
// time. The start program registers the scenes and resources and drives the frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public long frame; public double at; }
        class Call { public MonoBehaviour owner; public string method; public double at; public float rate; }

        internal static int lastId;
        internal static long frame;
        internal static bool tapped;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> live = new List<GameObject>(), building;
        static List<Routine> routines = new List<Routine>();
        static List<Call> calls = new List<Call>();
        static List<Tuple<Object, double>> doomed = new List<Tuple<Object, double>>();
        static HashSet<(int, int)> contacts = new HashSet<(int, int)>();
        static bool makingAssets;
        static string pendingScene;
        static AsyncOperation pendingLoad;

        internal static double Now => frame * 0.02;
        public static string Scene { get; private set; }

        // The live, active objects in creation order.
        public static IEnumerable<GameObject> Objects => live.ToList().Where(g => !g.destroyed && g.activeInHierarchy);

        // The enabled behaviours of the live, active objects in creation order.
        public static IEnumerable<MonoBehaviour> Behaviours =>
            Objects.SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => !b.destroyed && b.enabled);

        // A fresh world: every object goes; PlayerPrefs come from the file (in memory when null).
        public static void Reset(string prefsFile)
        {
            foreach (GameObject g in live.ToList()) Remove(g);
            live = new List<GameObject>();
            routines = new List<Routine>();
            calls = new List<Call>();
            doomed = new List<Tuple<Object, double>>();
            contacts = new HashSet<(int, int)>();
            resources.Clear();
            scenes.Clear();
            frame = 0;
            pendingScene = Scene = null;
            Social.Active = null;
            PlayerPrefs.Open(prefsFile);
        }

        public static void AddScene(string name, Action build) => scenes[name] = build;
        public static void AddResource(string path, Object asset) => resources[path] = asset;

        // Objects made inside are assets (prefabs): in no scene, never found, updated or awakened.
        public static void MakeAssets(Action make)
        {
            makingAssets = true;
            try { make(); } finally { makingAssets = false; }
        }

        public static void Tap()
        {
            tapped = true;
            Frame();
        }

        public static void Press(KeyCode key)
        {
            keys.Add(key);
            Frame();
        }

        // One frame; a button press or slider move (press) is handled at the start of its Update phase.
        public static void Frame(Action press = null)
        {
            frame++;
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour b in Behaviours.ToList())
                    if (b.awakened && !b.started && !b.destroyed)
                    {
                        b.started = any = true;
                        Send(b, "Start");
                    }
            }
            // Each frame is a fixed 0.02 s step with exactly one FixedUpdate; in Unity the frame
            // time varies and FixedUpdate may run zero or several times in a frame.
            Each("FixedUpdate");
            Triggers();
            press?.Invoke();
            Each("Update");
            foreach (Routine r in routines.ToList())
                if (!Object.Alive(r.owner)) routines.Remove(r);
                else if (routines.Contains(r) && frame >= r.frame && Now >= r.at - 1e-4) Step(r);
            foreach (Call c in calls.ToList())
            {
                if (!Object.Alive(c.owner)) calls.Remove(c);
                else if (Now >= c.at - 1e-4)
                {
                    if (c.rate < 0) calls.Remove(c);
                    else c.at += c.rate;
                    Send(c.owner, c.method);
                }
            }
            Each("LateUpdate");
            DestroyDue();
            // The new scene replaces the old one at the end of the same frame that asked for it,
            // whereas Unity finishes LoadScene in the next frame.
            if (pendingScene != null) Load();
            tapped = false;
            keys.Clear();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours.ToList())
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, message);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        // A message by name; an exception is logged and the game goes on, as in the engine.
        static void Send(MonoBehaviour b, string message, object argument = null)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return;
            try { m.Invoke(b, argument == null ? null : new[] { argument }); }
            catch (TargetInvocationException e) { LogException(e.InnerException, b.GetType().Name + "." + message); }
        }

        static void LogException(Exception e, string where) => Console.WriteLine("{0}: {1} ({2})", e.GetType().Name, e.Message, where);

        internal static void Created(GameObject g)
        {
            if (makingAssets)
            {
                g.asset = true;
                return;
            }
            live.Add(g);
            building?.Add(g);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour && building == null) Awaken(c.gameObject, false);
        }

        // Awake, then OnEnable, on each active behaviour not yet awake (OnEnable on each activation).
        internal static void Awaken(GameObject g, bool withChildren)
        {
            if (g.asset || g.destroyed || building != null || !g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                bool wasAwake = b.awakened;
                b.awakened = true;
                if (!wasAwake) Send(b, "Awake");
                if (b.enabled && (!wasAwake || withChildren)) Send(b, "OnEnable");
            }
            if (withChildren)
                foreach (Transform child in g.transform.children.ToList()) Awaken(child.gameObject, true);
        }

        internal static IEnumerable<T> Find<T>() where T : Object =>
            Objects.SelectMany(g => g.components.OfType<T>().Concat(new[] { g as T }).Where(o => !(o is null)).ToList());

        internal static T Clone<T>(T original, Transform parent, Tuple<Vector3, Quaternion> place) where T : Object
        {
            GameObject source = (original as Component)?.gameObject ?? original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject root = Copy(source, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            if (parent != null)
            {
                root.transform.parentField = parent;
                parent.children.Add(root.transform);
            }
            if (place != null)
            {
                root.transform.position = place.Item1;
                root.transform.rotation = place.Item2;
            }
            if (!root.asset) Awaken(root, true);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, source.transform.GetType()) { tag = source.tag, activeField = source.activeField };
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components.Skip(1))
                map[c] = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children)
            {
                Transform copy = Copy(child.gameObject, map).transform;
                copy.parentField = g.transform;
                g.transform.children.Add(copy);
            }
            return g;
        }

        // Every field below the engine's own bookkeeping, with references into the original's
        // hierarchy pointed at the clone's counterparts.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            // Every field is copied, private and unserialized ones too, and arrays of plain values
            // are shared (a float[] stays one array for both). Unity's Instantiate copies only
            // serialized fields, gives the clone its own arrays and leaves the rest at their
            // initial values.
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                if (t == typeof(Component) || t == typeof(Transform) || t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object counterpart)) value = counterpart;
                    else if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (!(copy[i] is null) && map.TryGetValue(copy[i], out Object c)) copy[i] = c;
                        value = copy;
                    }
                    f.SetValue(to, value);
                }
            }
        }

        internal static void Destroy(Object obj, float t) => doomed.Add(Tuple.Create(obj, Now + t));

        static void DestroyDue()
        {
            foreach (Tuple<Object, double> d in doomed.ToList())
                if (Now >= d.Item2 - 1e-4)
                {
                    doomed.Remove(d);
                    Remove(d.Item1);
                }
        }

        static void Remove(Object o)
        {
            if (o is null || o.destroyed) return;
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
                foreach (Component c in g.components) c.destroyed = true;
                g.transform.parentField?.children.Remove(g.transform);
                live.Remove(g);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
            return new Coroutine();
        }

        internal static void StopRoutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        // Runs to the next yield: null resumes next frame, WaitForSeconds after its game time.
        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { LogException(e, r.owner.GetType().Name + " coroutine"); more = false; }
            routines.Remove(r);
            if (!more) return;
            r.frame = frame + 1;
            // Anything yielded other than WaitForSeconds, such as WaitForEndOfFrame, WaitUntil or
            // another coroutine, just waits one frame here, while Unity honours each of them.
            r.at = Now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        internal static void Schedule(MonoBehaviour owner, string method, float time, float rate) =>
            calls.Add(new Call { owner = owner, method = method, at = Now + time, rate = rate });

        internal static AsyncOperation LoadScene(string name)
        {
            pendingScene = name;
            return pendingLoad = new AsyncOperation { progress = 0.9f };
        }

        // Everything not kept goes; the new scene is built, then awakened in the order it was made.
        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' is not registered");
                return;
            }
            foreach (GameObject g in live.ToList())
            {
                GameObject root = g;
                while (!(root.transform.parent is null)) root = root.transform.parent.gameObject;
                if (!root.kept) Remove(g);
            }
            building = new List<GameObject>();
            build();
            List<GameObject> made = building;
            building = null;
            Scene = name;
            foreach (GameObject g in made) Awaken(g, false);
            DestroyDue();
            pendingLoad.progress = 1;
            pendingLoad.isDone = true;
        }

        // Each pair of enabled box colliders that comes to overlap gets OnTriggerEnter2D, once until they part.
        static void Triggers()
        {
            List<BoxCollider2D> boxes = Objects.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToList();
            var now = new HashSet<(int, int)>();
            var entered = new List<Tuple<BoxCollider2D, BoxCollider2D>>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Vector3 a = boxes[i].transform.position, b = boxes[j].transform.position;
                    Vector2 sa = boxes[i].size, sb = boxes[j].size;
                    // Overlap uses box centres and sizes only, ignoring rotation, scale and
                    // offset, and needs neither a Rigidbody2D nor a trigger flag. Unity needs a
                    // Rigidbody2D on one side and a trigger collider for OnTriggerEnter2D, and it
                    // also sends stay and exit messages, which never come here.
                    if (Math.Abs(a.x - b.x) * 2 >= sa.x + sb.x || Math.Abs(a.y - b.y) * 2 >= sa.y + sb.y) continue;
                    now.Add((boxes[i].instanceId, boxes[j].instanceId));
                    if (!contacts.Contains((boxes[i].instanceId, boxes[j].instanceId))) entered.Add(Tuple.Create(boxes[i], boxes[j]));
                }
            contacts = now;
            foreach (Tuple<BoxCollider2D, BoxCollider2D> pair in entered)
            {
                Touch(pair.Item1, pair.Item2);
                Touch(pair.Item2, pair.Item1);
            }
        }

        static void Touch(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed && b.enabled) Send(b, "OnTriggerEnter2D", other);
        }
    }
}
