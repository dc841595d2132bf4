// Stand-in for Unity's UnityEngine.Object: names, instance ids, Destroy at the end of the frame, Instantiate (tree clone), DontDestroyOnLoad, FindObject(s)OfType, destroyed-equals-null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Destroying a ScriptableObject or other non-GameObject, non-Component object only marks it
    /// destroyed here; Unity calls its OnDisable and OnDestroy.
    /// </summary>
    public class Object
    {
        static int s_nextId;
        readonly int m_id = System.Threading.Interlocked.Increment(ref s_nextId);
        string m_name = "";
        internal bool m_destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return m_id; }

        // A component made with `new` (not AddComponent) has no GameObject and counts as null, as in the engine.
        internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed && !(o is Component c && ReferenceEquals(c.m_gameObject, null)); }

        public static implicit operator bool(Object exists) { return IsAlive(exists); }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null), yNull = ReferenceEquals(y, null);
            if (xNull && yNull) return true;
            if (yNull) return !IsAlive(x);
            if (xNull) return !IsAlive(y);
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public override bool Equals(object other)
        {
            if (other == null) return !IsAlive(this);
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode() { return m_id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            StandInPlayer.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored here; Unity refuses to destroy an asset unless it
            // is true.
            if (!IsAlive(obj)) return;
            StandInPlayer.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!IsAlive(go)) return;
            // A child object's root is moved without a word; Unity warns that DontDestroyOnLoad
            // works only for root objects.
            go.transform.root.gameObject.MoveToScene(SceneManagement.SceneData.DontDestroy);
        }

        // --- Instantiate ---
        public static Object Instantiate(Object original) { return SerializedFields.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return SerializedFields.Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return SerializedFields.Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return SerializedFields.Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return SerializedFields.Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)SerializedFields.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)SerializedFields.Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)SerializedFields.Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)SerializedFields.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)SerializedFields.Clone(original, parent, true, position, rotation); }

        // --- Find ---
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object { return (T)FindObjectOfType(typeof(T), includeInactive); }
        public static Object FindObjectOfType(Type type) { return FindObjectOfType(type, false); }
        public static Object FindObjectOfType(Type type, bool includeInactive) { return FindAll(type, includeInactive).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindAll(typeof(T), false).Cast<T>().ToArray(); }
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object { return FindAll(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return FindAll(type, false).ToArray(); }
        public static Object[] FindObjectsOfType(Type type, bool includeInactive) { return FindAll(type, includeInactive).ToArray(); }

        static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            foreach (GameObject go in SceneManagement.SceneData.AllObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.m_components.ToArray())
                    if (IsAlive(c) && type.IsInstanceOfType(c)) yield return c;
            }
        }
    }
}
