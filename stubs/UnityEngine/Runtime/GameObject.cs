// Stand-in for Unity's UnityEngine.GameObject: name, tag, layer, active state, one Transform, components found by class or interface, messages, scene membership.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal SceneData m_scene;       // set on root objects only
        internal bool m_activeSelf = true;
        internal bool m_placeholder;      // blank stand-in for missing scene/prefab content: GetComponent<T> adds a missing T
        internal bool m_asset;            // a prefab asset (Resources/AssetBundle): lives in no scene, never active in hierarchy

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, Type.EmptyTypes) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components != null && components.Any(t => t == typeof(RectTransform));
            Transform tr = rect ? new RectTransform() : new Transform();
            tr.m_gameObject = this;
            m_components.Add(tr);
            m_scene = SceneData.ActiveOrInitial();
            m_scene.roots.Add(this);
            if (components != null)
                foreach (Type t in components)
                    if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_asset = asset;
            Transform tr = new Transform();
            tr.m_gameObject = this;
            m_components.Add(tr);
            if (!asset)
            {
                m_scene = SceneData.ActiveOrInitial();
                m_scene.roots.Add(this);
            }
        }

        public Transform transform { get { return (Transform)m_components[0]; } }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is accepted here, unlike Unity, which logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf) return false;
                Transform p = transform.m_parent;
                if (p == null) return !RootAsset;
                return p.m_gameObject.activeInHierarchy;
            }
        }

        internal bool RootAsset { get { return transform.root.m_gameObject.m_asset; } }

        public Scene scene
        {
            get
            {
                SceneData s = transform.root.m_gameObject.m_scene;
                return s == null ? default(Scene) : new Scene(s.handle);
            }
        }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            if (value)
            {
                m_activeSelf = true;
                if (activeInHierarchy) Lifecycle.Activate(this);
            }
            else
            {
                bool was = activeInHierarchy;
                if (was) Lifecycle.Deactivate(this);
                m_activeSelf = false;
            }
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        internal void MoveToScene(SceneData target)
        {
            if (m_scene == target) return;
            if (m_scene != null) m_scene.roots.Remove(this);
            m_scene = target;
            if (target != null && !target.roots.Contains(this)) target.roots.Add(this);
        }

        // --- components ---
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType) { return Lifecycle.AddComponent(this, componentType, false, 0); }

        internal IEnumerable<Component> Live()
        {
            foreach (Component c in m_components.ToArray())
                if (!c.m_destroyed) yield return c;
        }

        internal Component Own(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        internal Component OwnOrPlaceholder(Type type)
        {
            Component c = Own(type);
            if (c == null && m_placeholder && Lifecycle.CanAutoAdd(type)) c = Lifecycle.AddComponent(this, type, true, 1);
            return c;
        }

        /// <summary>
        /// In Unity GetComponent never adds a component and gives null when none matches; here, on
        /// a placeholder object, a missing type that passes CanAutoAdd may be created and returned
        /// instead.
        /// </summary>
        public T GetComponent<T>() { return (T)(object)OwnOrPlaceholder(typeof(T)); }

        public Component GetComponent(Type type) { return OwnOrPlaceholder(type); }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null && !((component as Object) == null);
        }

        public T[] GetComponents<T>() { return Live().Where(c => c is T).Cast<T>().ToArray(); }

        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        public Component[] GetComponents(Type type) { return Live().Where(type.IsInstanceOfType).ToArray(); }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform ch in transform.m_children.ToArray())
                foreach (GameObject g in ch.m_gameObject.SelfAndDescendants(includeInactive))
                    yield return g;
        }

        internal IEnumerable<GameObject> SelfAndAncestors(bool includeInactive)
        {
            for (Transform t = transform; t != null; t = t.m_parent)
                if (includeInactive || t.m_gameObject.activeInHierarchy) yield return t.m_gameObject;
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject g in SelfAndDescendants(includeInactive))
            {
                Component c = g.Own(type);
                if (c != null) return c;
            }
            if (m_placeholder && (includeInactive || activeInHierarchy || m_asset)) return OwnOrPlaceholder(type);
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return SelfAndDescendants(includeInactive).SelectMany(g => g.Live()).Where(c => c is T).Cast<T>().ToArray(); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren<T>(false, results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return SelfAndDescendants(includeInactive).SelectMany(g => g.Live()).Where(type.IsInstanceOfType).ToArray(); }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T), false); }
        public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)GetComponentInParent(typeof(T), includeInactive); }
        public Component GetComponentInParent(Type type) { return GetComponentInParent(type, false); }

        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            foreach (GameObject g in SelfAndAncestors(includeInactive))
            {
                Component c = g.Own(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return SelfAndAncestors(includeInactive).SelectMany(g => g.Live()).Where(c => c is T).Cast<T>().ToArray(); }
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInParent<T>(includeInactive)); }
        public Component[] GetComponentsInParent(Type type) { return GetComponentsInParent(type, false); }
        public Component[] GetComponentsInParent(Type type, bool includeInactive) { return SelfAndAncestors(includeInactive).SelectMany(g => g.Live()).Where(type.IsInstanceOfType).ToArray(); }

        // --- messages ---
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (Component c in Live())
                if (c is MonoBehaviour mb) any |= Lifecycle.CallMessage(mb, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

        /// <summary>
        /// The options argument is ignored and each object is sent DontRequireReceiver, so no error
        /// is logged when nothing receives the message, unlike Unity, which logs one under
        /// RequireReceiver.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            foreach (GameObject g in SelfAndDescendants(false))
                g.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
        }

        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }

        /// <summary>
        /// As with BroadcastMessage here, options is ignored and no error is logged when no object
        /// on the way up has a receiver, unlike Unity under RequireReceiver.
        /// </summary>
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            foreach (GameObject g in SelfAndAncestors(false))
                g.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        // --- finding objects ---
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in SceneData.AllRoots())
                {
                    if (root.name != first || !root.activeInHierarchy) continue;
                    if (slash < 0) return root;
                    Transform t = root.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return SceneData.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        /// <summary>
        /// An undefined tag gives null here, and an empty array from FindGameObjectsWithTag, unlike
        /// Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return SceneData.AllObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return SceneData.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }
}
