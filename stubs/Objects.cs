// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components and
// transforms, with only the members that the game's scripts and the host call. A transform's
// world position and rotation follow its parent's; scale is not carried down to children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// No equality operators are defined here, so a destroyed object still compares unequal to
    /// null, unlike Unity, where == null is true once the object is destroyed.
    /// </summary>
    public class Object
    {
        static int ids;
        internal int id = ++ids;
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Engine.Copy(original);
            copy.transform.SetParent(parent, false);
            Engine.Enable(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Enable(copy);
            return copy;
        }

        /// <summary>Removes a GameObject, with its children, at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.toDestroy.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is GameObject g ? g.transform : ((Component)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        internal Object Clone()
        {
            Object copy = (Object)MemberwiseClone();
            copy.id = ++ids;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, destroyed, inScene;
        /// <summary>
        /// Any tag name is accepted here, while Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        string tagName = "Untagged";
        /// <summary>As in Unity, a null tag is refused.</summary>
        public string tag { get => tagName; set => tagName = value ?? throw new ArgumentNullException(nameof(value)); }
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        /// <summary>A GameObject made while a scene is built or the game runs belongs to that scene.</summary>
        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.Register(this);
            foreach (Type t in components)
                if (t != typeof(RectTransform)) AddComponent(t);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            // Turning an object off only clears the flag here, while Unity also sends OnDisable to
            // its enabled behaviours.
            active = value;
            if (value) Engine.Enable(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && inScene && !Engine.building && activeInHierarchy) Engine.Wake(m);
            return c;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public static GameObject Find(string name) =>
            Engine.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)Clone();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the named method, private ones too, after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.now + time });

        public void StartCoroutine(string methodName) =>
            Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName));

        internal override Component Copy()
        {
            MonoBehaviour m = (MonoBehaviour)base.Copy();
            m.awoken = m.started = false;
            return m;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform p;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }

        public Vector3 position
        {
            get => p == null ? lp : p.position + p.rotation * lp;
            set => lp = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
        }

        public Quaternion rotation
        {
            get => p == null ? lr : p.rotation * lr;
            set => lr = p == null ? value : Quaternion.Inverse(p.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        internal Vector3 lossyScale => p == null ? ls : Vector3.Scale(p.lossyScale, ls);

        public Transform parent { get => p; set => SetParent(value); }
        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            p?.children.Remove(this);
            p = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// A transform with no parent always reports 0 here, whereas Unity gives its place among
        /// the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => p == null ? 0 : p.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            if (p == null) return;
            p.children.Remove(this);
            p.children.Insert(Math.Min(index, p.children.Count), this);
        }

        internal virtual void CopyFrom(Transform other)
        {
            lp = other.lp;
            lr = other.lr;
            ls = other.ls;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 offsetMin;

        public Vector2 anchoredPosition
        {
            // Read and written as the local x and y here; in Unity the anchored position is
            // measured from the anchor reference point, so it differs from the local position
            // unless that point lies at the parent's pivot.
            get => new Vector2(lp.x, lp.y);
            set => lp = new Vector3(value.x, value.y, lp.z);
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            RectTransform r = (RectTransform)other;
            sizeDelta = r.sizeDelta;
            offsetMin = r.offsetMin;
        }
    }
}
