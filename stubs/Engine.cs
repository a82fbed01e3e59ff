// Stand-in for the Unity engine's host side, not Unity itself: the scene list, the frame loop
// (Start, FixedUpdate, physics, Update, coroutines, tweens, Invoke, then destruction and scene
// loads at the end of the frame) and what the host uses to drive it: build scenes, make prefabs,
// advance frames, press keys and touch the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float FixedStep = 0.02f;
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        internal static double now, fixedTime;
        internal static int frame;
        static int active = -1, pendingLoad = -1;

        internal class Pending { public MonoBehaviour target; public string method; public double due; }
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public double until; public int frame; }

        /// <summary>Registers a scene under the next build index, with the code that builds it.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Starts afresh: everything goes, time and input restart, and the scene loads now.</summary>
        public static void Boot(int scene = 0)
        {
            foreach (GameObject g in live.ToArray()) Kill(g);
            toDestroy.Clear();
            invokes.Clear();
            routines.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Physics.contacts.Clear();
            Input.Clear();
            now = fixedTime = 0;
            Time.timeScale = 1;
            pendingLoad = -1;
            Load(scene);
        }

        /// <summary>Takes a template out of the scene: it gets no calls and is never found.</summary>
        public static GameObject MakePrefab(GameObject root)
        {
            root.inScene = false;
            live.Remove(root);
            foreach (Transform child in root.transform.children) MakePrefab(child.gameObject);
            return root;
        }

        public static void Press(KeyCode key) => Input.pressed.Add(key);
        public static void Touch(Vector2 position, TouchPhase phase) => Input.pendingTouches.Add(new Touch { position = position, phase = phase });

        /// <summary>Advances the given number of seconds in frames of 0.02 s.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FixedStep); i > 0; i--) Frame();
        }

        public static void Frame(float deltaTime = FixedStep)
        {
            frame++;
            Input.NextFrame();
            double step = deltaTime * Time.timeScale;
            now += step;
            RunStarts();
            while (fixedTime + FixedStep <= now + 1e-9)
            {
                fixedTime += FixedStep;
                Time.deltaTime = FixedStep;
                RunStarts();
                Send("FixedUpdate");
                Physics.Step(FixedStep);
            }
            Time.deltaTime = (float)step;
            RunStarts();
            // Only FixedUpdate and Update are sent. LateUpdate, which Unity calls after Update
            // each frame, never runs here.
            Send("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && now >= r.until) Advance(r);
            }
            DG.Tweening.DOTween.Step();
            foreach (Pending p in invokes.Where(p => p.due <= now).OrderBy(p => p.due).ToList())
            {
                invokes.Remove(p);
                if (!p.target.gameObject.destroyed) Call(p.target, p.method);
            }
            foreach (GameObject g in toDestroy.ToArray()) Kill(g);
            toDestroy.Clear();
            invokes.RemoveAll(p => p.target.gameObject.destroyed);
            if (pendingLoad >= 0)
            {
                int scene = pendingLoad;
                pendingLoad = -1;
                Load(scene);
            }
        }

        internal static Scene ActiveScene => new Scene(active < 0 ? null : scenes[active].name, active);

        internal static void RequestLoad(int index, object asked)
        {
            if (index < 0 || index >= scenes.Count) Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings");
            else pendingLoad = index;
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        static void Load(int index)
        {
            foreach (GameObject g in live.ToArray())
                if (!Root(g).keep) Kill(g);
            int first = live.Count;
            active = index;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (GameObject g in live.Skip(first).ToArray())
                if (g.transform.parent == null) Enable(g);
        }

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        internal static void Register(GameObject g)
        {
            g.inScene = true;
            live.Add(g);
        }

        /// <summary>
        /// Destroyed objects get neither OnDisable nor OnDestroy here, unlike Unity, which calls
        /// both on scripts that had woken.
        /// </summary>
        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            g.destroyed = true;
            live.Remove(g);
            foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
        }

        /// <summary>Awake (the first time) and OnEnable for an object that is now active, and its children.</summary>
        internal static void Enable(GameObject g)
        {
            if (building || !g.inScene || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour m) Wake(m);
            foreach (Transform child in g.transform.children.ToArray()) Enable(child.gameObject);
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            Call(m, "OnEnable");
        }

        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (GameObject g in live.ToArray())
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour m && m.awoken && !m.started && g.activeInHierarchy)
                        {
                            m.started = again = true;
                            Call(m, "Start");
                        }
            }
        }

        static void Send(string message)
        {
            foreach (GameObject g in live.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour m && m.started && g.activeInHierarchy) Call(m, message);
        }

        /// <summary>Sends a message to every script on the object, with an argument where it takes one.</summary>
        internal static void SendTo(GameObject g, string message, object arg)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour) Call(c, message, arg);
        }

        internal static object Call(object target, string name, object arg = null)
        {
            (Type, string) key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return null;
            try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.steps.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            // Only WaitForSeconds delays a coroutine here. Any other yielded value, such as a
            // nested IEnumerator or WaitForEndOfFrame, resumes it on the next frame. Unity instead
            // waits for a nested coroutine to finish, or for the end of the frame.
            r.until = r.steps.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        /// <summary>
        /// A deep copy of an object and its children: fields that point into the original point
        /// into the copy, and arrays are copied.
        /// </summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = Clone(original, map, null);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                if (!(c is Transform)) Remap(c, map);
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map, Transform parent)
        {
            GameObject g = original.transform is RectTransform ? new GameObject(original.name, typeof(RectTransform)) : new GameObject(original.name);
            g.tag = original.tag;
            g.active = original.active;
            g.transform.CopyFrom(original.transform);
            g.transform.p = parent;
            parent?.children.Add(g.transform);
            map[original] = g;
            map[original.transform] = g.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component k = c.Copy();
                k.gameObject = g;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, map, g.transform);
            return g;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Array array)
                    {
                        array = (Array)array.Clone();
                        if (!array.GetType().GetElementType().IsValueType)
                            for (int i = 0; i < array.Length; i++)
                                if (array.GetValue(i) is object e && map.TryGetValue(e, out object m)) array.SetValue(m, i);
                        f.SetValue(c, array);
                    }
                    else if (value != null && map.TryGetValue(value, out object mapped)) f.SetValue(c, mapped);
                }
        }
    }
}
