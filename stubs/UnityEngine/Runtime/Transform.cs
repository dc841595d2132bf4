// Stand-in for Unity's UnityEngine.Transform: the hierarchy (parent, children, sibling order, Find by path) and position/rotation/scale kept as plain values, world values derived through the parent chain.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        Vector3 m_localPosition = new Vector3(0f, 0f, 0f);
        Quaternion m_localRotation = Quaternion.identity;
        Vector3 m_localScale = new Vector3(1f, 1f, 1f);

        protected internal Transform() { }

        internal static Transform CreateFor(Type type) { return type == typeof(RectTransform) ? new RectTransform() : new Transform(); }

        internal virtual void CopyFrom(Transform other)
        {
            m_localPosition = other.m_localPosition;
            m_localRotation = other.m_localRotation;
            m_localScale = other.m_localScale;
        }

        static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z); }
        static Quaternion Inv(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        // --- hierarchy ---
        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent) return;
            for (Transform t = p; t != null; t = t.m_parent) if (t == this) return;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            bool wasActive = m_gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.m_children.Remove(this);
            else m_gameObject.MoveToScene(null);
            SceneData oldScene = m_parent == null ? null : root.m_gameObject.m_scene;
            m_parent = p;
            if (p != null) { p.m_children.Add(this); m_gameObject.m_asset = false; }
            else m_gameObject.MoveToScene(oldScene ?? SceneData.ActiveOrInitial());
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                m_localScale = p == null ? ws : Div(ws, p.lossyScale);
            }
            bool isActive = m_gameObject.activeInHierarchy;
            if (isActive && !wasActive) Lifecycle.Activate(m_gameObject);
            else if (!isActive && wasActive) Lifecycle.DeactivateAfter(m_gameObject);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_parent != null) t = t.m_parent;
                return t;
            }
        }

        public int childCount { get { return m_children.Count; } }

        /// <summary>
        /// An out-of-range index throws the list's ArgumentOutOfRangeException here, while Unity
        /// throws a UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return m_children[index]; }

        public int GetSiblingIndex() { return m_parent == null ? SiblingsOfRoot().IndexOf(m_gameObject) : m_parent.m_children.IndexOf(this); }

        List<GameObject> SiblingsOfRoot() { return m_gameObject.m_scene != null ? m_gameObject.m_scene.roots : new List<GameObject> { m_gameObject }; }

        public void SetSiblingIndex(int index)
        {
            if (m_parent == null)
            {
                List<GameObject> roots = SiblingsOfRoot();
                roots.Remove(m_gameObject);
                roots.Insert(Math.Max(0, Math.Min(index, roots.Count)), m_gameObject);
                return;
            }
            List<Transform> list = m_parent.m_children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.m_parent) if (t == parent) return true;
            return false;
        }

        public void DetachChildren()
        {
            foreach (Transform c in m_children.ToArray()) c.SetParent(null, true);
        }

        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in cur.m_children)
                    if (c.m_gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        [Obsolete] public Transform FindChild(string n) { return Find(n); }

        /// <summary>
        /// Enumerates a copy of the child list taken when iteration starts, so children reparented
        /// during a foreach are still visited. Unity's enumerator reads the live children by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

        // --- values ---
        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }

        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }

        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Inv(m_parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        /// <summary>
        /// Multiplies scales axis by axis down the parent chain and ignores rotation between
        /// levels. Unity derives lossyScale from the combined rotation and scale matrix, so the two
        /// differ under rotated parents with non-uniform scale.
        /// </summary>
        public Vector3 lossyScale { get { return m_parent == null ? m_localScale : Mul(m_parent.lossyScale, m_localScale); } }

        public Vector3 right { get { return rotation * new Vector3(1f, 0f, 0f); } }

        public Vector3 up { get { return rotation * new Vector3(0f, 1f, 0f); } }

        public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = m_localPosition + m_localRotation * Mul(m_localScale, p);
            return m_parent == null ? local : m_parent.TransformPoint(local);
        }

        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = m_parent == null ? p : m_parent.InverseTransformPoint(p);
            return Div(Inv(m_localRotation) * (inParent - m_localPosition), m_localScale);
        }

        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public Vector3 InverseTransformDirection(Vector3 d) { return Inv(rotation) * d; }

        /// <summary>
        /// Rotating the per-axis lossy scale product can give a different result from Unity's
        /// matrix when a rotated child sits under a parent with non-uniform scale.
        /// </summary>
        public Vector3 TransformVector(Vector3 v) { return rotation * Mul(lossyScale, v); }

        public Vector3 InverseTransformVector(Vector3 v) { return Div(Inv(rotation) * v, lossyScale); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = relativeTo == Space.World ? position + translation : position + TransformDirection(translation);
        }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) m_localRotation = m_localRotation * q;
            else rotation = q * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }

        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) m_localRotation = m_localRotation * q;
            else rotation = q * rotation;
        }

        public void LookAt(Transform target) { if (target != null) LookAt(target.position); }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
    }
}
