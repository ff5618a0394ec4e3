// Stand-in for the Unity engine (the host program): objects, components, game objects and transforms.
// Nothing is drawn; an object keeps the state its callers set and the frame loop (PlayerLoop) runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool dontDestroyOnLoad;
        string m_name = "";
        public virtual string name { get { return m_name; } set { m_name = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed, bGone = ReferenceEquals(b, null) || b.destroyed;
            if (aGone || bGone) return aGone && bGone;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
        /// <summary>
        /// Gives the default hash code, which .NET does not promise to be unique among live
        /// objects, unlike Unity's instance IDs.
        /// </summary>
        public int GetInstanceID() { return base.GetHashCode(); }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        public static void Destroy(Object o, float t)
        {
            if (o == null) return;
            if (t > 0f) { PlayerLoop.Later(t, () => DestroyImmediate(o)); return; }
            PlayerLoop.EndOfFrame(() => DestroyImmediate(o));
        }
        public static void DestroyImmediate(Object o)
        {
            if (o == null) return;
            o.OnDestroyObject();
        }
        internal virtual void OnDestroyObject() { destroyed = true; }
        public static void DontDestroyOnLoad(Object o)
        {
            if (o is Component c) o = c.gameObject;
            // A child object is accepted by marking its root. Unity applies DontDestroyOnLoad only
            // to root objects and only warns for others.
            if (o is GameObject g) g.transform.root.gameObject.dontDestroyOnLoad = true; else if (o != null) o.dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            if (original == null) return null;
            if (original is Component c)
            {
                GameObject copy = (GameObject)c.gameObject.Clone();
                int i = c.gameObject.components.IndexOf(c);
                return copy.components[i];
            }
            return original.Clone();
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return o;
        }
        internal virtual Object Clone() { Object o = (Object)MemberwiseClone(); o.destroyed = false; o.dontDestroyOnLoad = false; return o; }

        public static T FindObjectOfType<T>() where T : Object { foreach (T t in FindObjectsOfType<T>()) return t; return null; }
        public static Object FindObjectOfType(Type type) { foreach (Object o in FindObjectsOfType(type)) return o; return null; }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject g in PlayerLoop.AllObjects())
            {
                // Inactive game objects, and the components on them, are found here as well;
                // Unity's FindObjectsOfType leaves out objects that are not active.
                if (type.IsInstanceOfType(g)) found.Add(g);
                foreach (Component c in g.components) if (type.IsInstanceOfType(c) && c) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject != null ? m_gameObject.name : base.name; } set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
        public Camera camera { get { return gameObject.GetComponent<Camera>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
        public Component GetComponent(string t) { return gameObject.GetComponent(t); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public void SendMessage(string method) { gameObject.SendMessage(method); }
        public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
        public void SendMessage(string method, object value, SendMessageOptions o) { gameObject.SendMessage(method, value, o); }
        public void BroadcastMessage(string method) { gameObject.BroadcastMessage(method); }
        /// <summary>
        /// MemberwiseClone copies fields shallowly, so an array or list field is shared between the
        /// original component and its copy. Unity's Instantiate gives the copy its own serialized
        /// arrays.
        /// </summary>
        internal Component CloneComponent() { Component c = (Component)MemberwiseClone(); c.destroyed = false; return c; }
        internal override void OnDestroyObject()
        {
            if (destroyed) return;
            base.OnDestroyObject();
            PlayerLoop.Call(this, "OnDestroy");
            if (m_gameObject != null) m_gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy) PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        Transform m_transform;
        bool m_active = true;
        internal bool isAsset;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            components.Add(m_transform);
            PlayerLoop.Register(this);
        }
        public GameObject(string name, params Type[] types) : this(name) { foreach (Type t in types) AddComponent(t); }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool was = activeInHierarchy;
            m_active = value;
            if (was != activeInHierarchy) PlayerLoop.ActiveChanged(this, !was);
        }
        public void SetActiveRecursively(bool value)
        {
            SetActive(value);
            foreach (Transform c in transform.children.ToArray()) c.gameObject.SetActiveRecursively(value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            // the components a class requires come with it, as in the editor
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = (Component)Activator.CreateInstance(type);
            c.m_gameObject = this;
            components.Add(c);
            PlayerLoop.Added(c);
            return c;
        }
        public Component AddComponent(string className) { return AddComponent(PlayerLoop.FindType(className)); }

        public T GetComponent<T>() { foreach (Component c in components) if (c is T t && c) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c) && c) return c; return null; }
        public Component GetComponent(string type) { foreach (Component c in components) if (c.GetType().Name == type && c) return c; return null; }
        public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in components) if (c is T t && c) l.Add(t); return l.ToArray(); }
        public T GetComponentInChildren<T>() { T[] all = GetComponentsInChildren<T>(false); return all.Length > 0 ? all[0] : default(T); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> l = new List<T>();
            Collect(l, includeInactive);
            return l.ToArray();
        }
        void Collect<T>(List<T> l, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components) if (c is T t && c) l.Add(t);
            foreach (Transform ch in transform.children) ch.gameObject.Collect(l, includeInactive);
        }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value, SendMessageOptions o)
        {
            // The options argument is ignored here. In Unity, RequireReceiver makes a message that
            // no component handles an error.
            foreach (Component c in components.ToArray()) PlayerLoop.Call(c, method, value);
        }
        public void BroadcastMessage(string method)
        {
            SendMessage(method);
            foreach (Transform ch in transform.children.ToArray()) ch.gameObject.BroadcastMessage(method);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject g in PlayerLoop.AllObjects())
                    if (g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy)
                    {
                        Transform t = g.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (GameObject g in PlayerLoop.AllObjects()) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }
        /// <summary>
        /// Any tag string is accepted, and a tag that is not defined gives null here, unlike Unity,
        /// which throws for a tag missing from the tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag) { foreach (GameObject g in PlayerLoop.AllObjects()) if (g.tag == tag && g.activeInHierarchy) return g; return null; }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return PlayerLoop.AllObjects().FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

        internal override void OnDestroyObject()
        {
            if (destroyed) return;
            foreach (Transform ch in transform.children.ToArray()) ch.gameObject.OnDestroyObject();
            foreach (Component c in components.ToArray()) c.OnDestroyObject();
            destroyed = true;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            PlayerLoop.Unregister(this);
        }

        internal override Object Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.m_active = m_active || isAsset;
            copy.tag = tag; copy.layer = layer;
            copy.transform.CopyFrom(transform);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            CloneInto(copy, map);
            foreach (Object o in map.Values) if (o is Component c && !(c is Transform)) PlayerLoop.Remap(c, map);
            foreach (Object o in map.Values) if (o is Component c && !(c is Transform)) PlayerLoop.Added(c);
            return copy;
        }
        void CloneInto(GameObject copy, Dictionary<Object, Object> map)
        {
            map[this] = copy; map[transform] = copy.transform;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component componentCopy = c.CloneComponent();
                componentCopy.m_gameObject = copy;
                copy.components.Add(componentCopy);
                map[c] = componentCopy;
            }
            foreach (Transform ch in transform.children)
            {
                GameObject childCopy = new GameObject(ch.gameObject.name);
                childCopy.m_active = ch.gameObject.m_active;
                childCopy.tag = ch.gameObject.tag;
                childCopy.transform.CopyFrom(ch);
                childCopy.transform.parent = copy.transform;
                ch.gameObject.CloneInto(childCopy, map);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform m_parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        internal void CopyFrom(Transform t) { localPosition = t.localPosition; localScale = t.localScale; localRotation = t.localRotation; }

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent != null) m_parent.children.Remove(this);
                Vector3 world = position;
                m_parent = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }
        public void SetParent(Transform p) { parent = p; }
        public Transform root { get { return m_parent == null ? this : m_parent.root; } }
        public Vector3 position
        {
            // World position adds only the parents' local positions and leaves out their rotation
            // and scale, which Unity applies. With a parent at (1,0,0) scaled by 2, a child at
            // local (1,0,0) sits at (2,0,0) here but at (3,0,0) in Unity.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }
        /// <summary>
        /// The local rotation is returned as the world rotation; Unity combines it with every
        /// parent's rotation.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Only this transform's own scale; Unity's lossyScale multiplies in the parents' scales.
        /// </summary>
        public Vector3 lossyScale { get { return localScale; } }
        public int childCount { get { return children.Count; } }
        /// <summary>Whether its game object is active (the old Unity shorthand).</summary>
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public Transform GetChild(int i) { return children[i]; }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parent) if (t == p) return true; return false; }
        public void Translate(Vector3 v) { localPosition += v; }
        public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
        /// <summary>
        /// Euler angles are added here, where Unity turns the rotation about its local axes by a
        /// quaternion product; the two differ once more than one axis has turned.
        /// </summary>
        public void Rotate(Vector3 e) { eulerAngles += e; }
        public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
        /// <summary>
        /// The point is ignored and the position stays put; Unity also moves the transform around
        /// the point.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle) { eulerAngles += axis * angle; }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.parent = null; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type t) { m_Type0 = t; } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Assembly)] public class UnityAPICompatibilityVersionAttribute : Attribute { public UnityAPICompatibilityVersionAttribute(string v) { } }
}
