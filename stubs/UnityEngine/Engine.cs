// Stand-in for the Unity engine: the one world that the scripts live in and its frame loop, with
// the controls that the host (the example, the tests) needs: not part of the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        internal static readonly Dictionary<int, float> progress = new Dictionary<int, float>();
        internal static string[] levels = new string[0];
        internal static string level = "";
        internal static string nextLevel;
        internal static double now;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// The page calls made so far, in order.
        /// </summary>
        public static List<string> PageCalls { get; } = new List<string>();

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>
        /// How many scenes have been loaded, reloads too.
        /// </summary>
        public static int Loads { get; private set; }

        /// <summary>
        /// Starts afresh: an empty world at time 0, PlayerPrefs read back from their file, and
        /// the scripts' static references to the old world forgotten.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            prefabs.Clear();
            scenes.Clear();
            progress.Clear();
            PageCalls.Clear();
            levels = new string[0];
            level = "";
            nextLevel = null;
            Loads = 0;
            now = 0;
            frame = 0;
            PlayerPrefs.Load();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (assembly.GetReferencedAssemblies().Any(a => a.Name == "UnityEngine"))
                    foreach (Type type in assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))))
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                            if (typeof(Object).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
        }

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            prefabs[path] = build;
        }

        /// <summary>
        /// A scene that the host builds when it is loaded.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// The build order, which LoadLevel(number) follows: level 0 first.
        /// </summary>
        public static void SetSceneOrder(params string[] names)
        {
            levels = names;
        }

        public static void SetStreamProgress(int levelIndex, float arrived)
        {
            progress[levelIndex] = arrived;
        }

        /// <summary>
        /// Loads a scene at once: what is not kept by DontDestroyOnLoad goes, the host builds the
        /// scene if it hosts it, and the kept scripts get OnLevelWasLoaded.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject o in objects.ToArray())
                if (!Root(o).kept) Remove(o);
            GameObject[] kept = objects.ToArray();
            level = name;
            Loads++;
            Action build;
            if (scenes.TryGetValue(name, out build)) build();
            foreach (GameObject o in kept) o.SendMessage("OnLevelWasLoaded");
        }

        /// <summary>
        /// One frame: Start for the scripts that have not started, then Update, then the
        /// coroutines; destroyed objects and a new level at its end.
        /// </summary>
        public static void Step(float deltaTime)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            StartScripts();
            foreach (MonoBehaviour script in Scripts())
                if (Running(script) && script.started) Call(script, "Update");
            foreach (Routine routine in routines.ToArray())
                if (routine.frame < frame && now >= routine.resumeAt - 1e-6) Advance(routine);

            foreach (GameObject o in doomed.ToArray())
                foreach (GameObject gone in objects.Where(x => Under(x, o)).ToArray()) Remove(gone);
            doomed.Clear();
            if (nextLevel != null)
            {
                string name = nextLevel;
                nextLevel = null;
                LoadScene(name);
            }
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Step(deltaTime);
        }

        /// <summary>
        /// Start for the scripts that have not started, at the head of a frame and so before its input.
        /// </summary>
        static void StartScripts()
        {
            foreach (MonoBehaviour script in Scripts())
                if (Running(script) && !script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
        }

        public static bool Clickable(GameObject o)
        {
            return !o.destroyed && o.activeInHierarchy && o.collider2D != null && o.collider2D.enabled;
        }

        /// <summary>
        /// OnMouseDown, OnMouseUp and OnMouseUpAsButton (released over it), if the object is active
        /// and its collider enabled: the next frame's input, so the scripts that have not started
        /// get their Start first.
        /// </summary>
        public static bool Click(GameObject o)
        {
            StartScripts();
            if (!Clickable(o)) return false;
            o.SendMessage("OnMouseDown");
            o.SendMessage("OnMouseUp");
            o.SendMessage("OnMouseUpAsButton");
            return true;
        }

        public static void Hover(GameObject o)
        {
            StartScripts();
            if (!Clickable(o)) return;
            o.SendMessage("OnMouseEnter");
            o.SendMessage("OnMouseOver");
        }

        public static void Leave(GameObject o)
        {
            StartScripts();
            if (Clickable(o)) o.SendMessage("OnMouseExit");
        }

        internal static void Page(string call)
        {
            PageCalls.Add(call);
            Console.WriteLine(call);
        }

        internal static object Call(Component target, string method)
        {
            for (Type type = target.GetType(); type != typeof(Object); type = type.BaseType)
            {
                MethodInfo found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                    | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null) return found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            return null;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = frame;
            routine.resumeAt = wait != null ? now + wait.seconds : 0;
        }

        static MonoBehaviour[] Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        static bool Running(MonoBehaviour script)
        {
            return script.enabled && !script.gameObject.destroyed && script.gameObject.activeInHierarchy;
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            routines.RemoveAll(r => r.owner.gameObject == o);
        }

        static GameObject Root(GameObject o)
        {
            return o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
        }

        static bool Under(GameObject o, GameObject top)
        {
            return o == top || o.transform.parent != null && Under(o.transform.parent.gameObject, top);
        }

        internal static void Move(GameObject top, Vector3 by)
        {
            foreach (GameObject o in objects.Where(x => Under(x, top)))
                o.transform.position = o.transform.position + by;
        }

        /// <summary>
        /// A copy of the object with its components, their field values and its children;
        /// references among them point into the copy.
        /// </summary>
        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, copies);
            copy.transform.parent = null;
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name) { active = source.active };
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
            {
                Component added = (Component)Activator.CreateInstance(component.GetType());
                added.owner = copy;
                copy.components.Add(added);
                copies[component] = added;
            }
            foreach (GameObject child in objects.ToArray())
                if (child.transform.parent == source.transform) CopyTree(child, copies);
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
        {
            for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsDefined(typeof(NonSerializedAttribute), false) && (field.FieldType.IsValueType || field.FieldType.IsArray
                        || field.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(field.FieldType)))
                        field.SetValue(to, Remap(field.GetValue(from), copies));
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            Object copy;
            if (value is Object && copies.TryGetValue((Object)value, out copy)) return copy;
            Array array = value as Array;
            if (array == null) return value;
            array = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), copies), i);
            return array;
        }
    }
}
