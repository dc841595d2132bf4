// Stand-in for Unity's 3D physics surface (UnityEngine.Collider, BoxCollider, SphereCollider, Ray, RaycastHit, Physics): colliders keep their shape; there is no physics world, so raycasts hit nothing.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        Vector3 m_Size = Vector3.one;

        public Vector3 center { get; set; }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
        public override Bounds bounds
        {
            get
            {
                Vector3 p = transform != null ? transform.position : Vector3.zero;
                Vector3 s = transform != null ? transform.lossyScale : Vector3.one;
                return new Bounds(p + Vector3.Scale(center, s), Vector3.Scale(m_Size, s));
            }
        }
    }

    public class SphereCollider : Collider
    {
        float m_Radius = 0.5f;

        public Vector3 center { get; set; }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
    }

    [Serializable]
    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }

        public override string ToString() { return string.Format("Origin: {0}, Dir: {1}", m_Origin, m_Direction); }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
    }
}
