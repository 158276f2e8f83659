// Stand-in for the Unity engine's player loop: scene objects, the lifecycle messages, scene loading,
// a virtual clock driving InvokeRepeating and coroutines, and Instantiate of prefabs.
// The public members are host-only hooks: the console host and the tests call them; the game does not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public float rate;
            public bool cancelled, nextFrame;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<Component> deferred = new List<Component>();
        private static int deferDepth;
        private static string pendingScene;

        internal static double time;
        internal static string activeScene = string.Empty;

        /// <summary>Host-only: the builder that makes a scene's objects when it loads.</summary>
        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>Host-only: takes an object and its children out of the scene (no messages, not found).</summary>
        public static void MakePrefab(GameObject go)
        {
            go.prefab = true;
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        /// <summary>Host-only: true while a scene load or a Start is waiting for the next frame.</summary>
        public static bool Pending
        {
            get { return pendingScene != null || pendingStart.Any(b => b.gameObject.activeInHierarchy); }
        }

        /// <summary>Host-only: the live scene roots in creation order.</summary>
        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(go => !go.prefab && go.transform.parent == null).ToList();
        }

        /// <summary>Host-only: the direct children of an object.</summary>
        public static IEnumerable<GameObject> Children(GameObject go)
        {
            return go.transform.children.Select(t => t.gameObject).ToList();
        }

        /// <summary>Host-only: the addresses Application.OpenURL was given.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>Host-only: sets Application.persistentDataPath.</summary>
        public static void SetSaveFolder(string folder) { Application.saveFolder = folder; }

        /// <summary>Host-only: runs one frame: a waiting scene load, waiting Starts, then the clock moves
        /// on by the given seconds, running the invokes and coroutines that fall due on the way.</summary>
        public static void RunFrame(float seconds)
        {
            if (pendingScene != null) loadScene();
            runStarts();
            foreach (Timer t in timers.Where(t => t.nextFrame))
            {
                t.nextFrame = false;
                t.due = time;
            }
            double end = time + seconds;
            while (true)
            {
                Timer next = null;
                foreach (Timer t in timers)
                    if (!t.cancelled && t.due <= end && (next == null || t.due < next.due)) next = t;
                if (next == null) break;
                if (next.due > time) time = next.due;
                fire(next);
            }
            time = end;
            timers.RemoveAll(t => t.cancelled);
        }

        /// <summary>Host-only (tests): forgets every object, scene, timer and setting.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects) markDestroyed(go);
            objects.Clear();
            builders.Clear();
            pendingStart.Clear();
            timers.Clear();
            deferred.Clear();
            deferDepth = 0;
            pendingScene = null;
            time = 0;
            activeScene = string.Empty;
            OpenedUrls.Clear();
            Resources.cache.Clear();
            Application.saveFolder = null;
        }

        internal static void register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> activeObjects()
        {
            return objects.Where(go => !go.prefab && go.activeInHierarchy).ToList();
        }

        internal static void requestScene(string name)
        {
            // A scene with no registered builder throws here, whereas Unity logs an error and
            // keeps the current scene.
            if (!builders.ContainsKey(name)) throw new ArgumentException("No scene named " + name);
            pendingScene = name;
        }

        private static void loadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in Roots().ToList())
                if (!root.kept) destroy(root);
            activeScene = name;
            deferDepth++;
            builders[name]();
            endDefer();
        }

        private static void endDefer()
        {
            if (--deferDepth > 0) return;
            List<Component> created = new List<Component>(deferred);
            deferred.Clear();
            foreach (Component c in created)
                if (c is MonoBehaviour b) wake(b);
        }

        internal static void componentAdded(Component c)
        {
            if (deferDepth > 0) deferred.Add(c);
            else if (c is MonoBehaviour b) wake(b);
        }

        /// <summary>Awake on first activation, then OnEnable, and Start waits for the next frame.</summary>
        private static void wake(MonoBehaviour b)
        {
            if (b.destroyed || b.gameObject.prefab || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                send(b, "Awake");
                if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            }
            if (!b.enabledNow)
            {
                b.enabledNow = true;
                send(b, "OnEnable");
            }
            if (!b.started && !pendingStart.Contains(b)) pendingStart.Add(b);
        }

        internal static void activationChanged(GameObject go)
        {
            if (deferDepth > 0 || go.prefab) return;
            List<MonoBehaviour> all = hierarchy(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all)
            {
                if (b.gameObject.activeInHierarchy) wake(b);
                else if (b.enabledNow)
                {
                    b.enabledNow = false;
                    send(b, "OnDisable");
                }
            }
        }

        private static void runStarts()
        {
            foreach (MonoBehaviour b in pendingStart.ToList())
            {
                if (b.destroyed) pendingStart.Remove(b);
                else if (b.gameObject.activeInHierarchy)
                {
                    pendingStart.Remove(b);
                    b.started = true;
                    send(b, "Start");
                }
            }
        }

        private static List<GameObject> hierarchy(GameObject go)
        {
            List<GameObject> list = new List<GameObject> { go };
            foreach (Transform child in go.transform.children.ToList()) list.AddRange(hierarchy(child.gameObject));
            return list;
        }

        /// <summary>
        /// Destruction happens at once, so the object equals null and its OnDestroy has run before
        /// the caller's next line, whereas Unity defers Object.Destroy until the end of the current
        /// frame.
        /// </summary>
        internal static void destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                List<GameObject> all = hierarchy(go);
                List<MonoBehaviour> behaviours = all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour b in behaviours)
                    if (b.enabledNow) { b.enabledNow = false; send(b, "OnDisable"); }
                foreach (MonoBehaviour b in behaviours)
                    if (b.awoken) send(b, "OnDestroy");
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (GameObject g in all)
                {
                    markDestroyed(g);
                    objects.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    if (b.enabledNow) { b.enabledNow = false; send(b, "OnDisable"); }
                    if (b.awoken) send(b, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        private static void markDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        private static void send(MonoBehaviour b, string message)
        {
            MethodInfo m = findMethod(b, message);
            if (m != null) invoke(m, b);
        }

        /// <summary>The behaviour's own parameterless method of that name, private ones and inherited ones included.</summary>
        private static MethodInfo findMethod(MonoBehaviour b, string name)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        private static object invoke(MethodInfo m, object target)
        {
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static GameObject instantiate(GameObject original)
        {
            deferDepth++;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = cloneHierarchy(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) copyFields(from, (Component)pair.Value, map);
            endDefer();
            return copy;
        }

        private static GameObject cloneHierarchy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            if (!original.activeSelf) copy.SetActive(false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localScale = original.transform.localScale;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)original.transform).sizeDelta;
            if (parent != null) copy.transform.SetParent(parent);
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component added = (Component)Activator.CreateInstance(c.GetType());
                added.gameObject = copy;
                copy.components.Add(added);
                map[c] = added;
                componentAdded(added);
            }
            foreach (Transform child in original.transform.children) cloneHierarchy(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    // Every UnityEvent field in the copy gets a fresh, empty event, whereas
                    // Unity's Instantiate keeps the listeners set up in the editor.
                    if (value is Events.UnityEventBase) value = Activator.CreateInstance(value.GetType());
                    else if (value is Object o && map.ContainsKey(o)) value = map[o];
                    // Every field is copied by reference, including private fields Unity would not
                    // serialize, so a list or array is shared between original and copy; Unity
                    // copies only serialized fields and gives the copy its own lists.
                    f.SetValue(to, value);
                }
            }
        }

        internal static void startCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            step(new Timer { owner = owner, routine = routine });
        }

        private static void step(Timer t)
        {
            if (!t.routine.MoveNext()) return;
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds resumes on the next frame, including a
            // nested IEnumerator, whereas Unity waits for a nested coroutine to finish.
            t.nextFrame = wait == null;
            t.due = wait == null ? double.MaxValue : time + wait.seconds;
            t.cancelled = false;
            timers.Add(t);
        }

        internal static void invokeRepeating(MonoBehaviour owner, string method, float delay, float rate)
        {
            timers.Add(new Timer { owner = owner, method = method, due = time + delay, rate = rate });
        }

        internal static void cancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (Timer t in timers)
                if (t.owner == owner && t.method == method) t.cancelled = true;
        }

        private static void fire(Timer t)
        {
            if (t.owner.destroyed)
            {
                t.cancelled = true;
                return;
            }
            // A coroutine here keeps running while its object is inactive and stops only when its
            // owner is destroyed, whereas Unity stops coroutines when the GameObject is
            // deactivated.
            if (t.routine != null)
            {
                t.cancelled = true;
                timers.Remove(t);
                step(t);
                return;
            }
            t.due += t.rate > 0 ? t.rate : 0.0001;
            invoke(findMethod(t.owner, t.method), t.owner);
        }
    }
}
