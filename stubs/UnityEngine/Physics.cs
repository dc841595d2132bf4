// Stand-in for Unity's 3D physics surface (UnityEngine.Collider, BoxCollider, SphereCollider, Ray, RaycastHit, Physics): colliders keep their shape; a raycast hits the nearest enabled box or sphere collider of an active object on the masked layers; no bodies move.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }
        /// <summary>
        /// Gives a zero-size box at the object's position, and SphereCollider uses it too because
        /// it does not override it; Unity reports the shape's world-space extent.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero); } }

        /// <summary>The distance along the unit direction at which the ray enters this shape, or -1.</summary>
        internal virtual float Enter(Vector3 origin, Vector3 direction) { return -1f; }
    }

    public class BoxCollider : Collider
    {
        Vector3 m_Size = Vector3.one;

        public Vector3 center { get; set; }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
        /// <summary>
        /// Axis-aligned from position and lossy scale, with rotation ignored, so Enter tests a
        /// rotated box as if it were unrotated; Unity's bounds enclose the rotated box, and its
        /// raycasts hit the rotated shape.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 p = transform != null ? transform.position : Vector3.zero;
                Vector3 s = transform != null ? transform.lossyScale : Vector3.one;
                return new Bounds(p + Vector3.Scale(center, s), Vector3.Scale(m_Size, s));
            }
        }

        internal override float Enter(Vector3 origin, Vector3 direction)
        {
            // The slab test against the box's bounds.
            Bounds b = bounds;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-9f) { if (origin[i] < b.min[i] || origin[i] > b.max[i]) return -1f; continue; }
                float t1 = (b.min[i] - origin[i]) / direction[i], t2 = (b.max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near >= 0f && near <= far ? near : -1f;
        }
    }

    public class SphereCollider : Collider
    {
        float m_Radius = 0.5f;

        public Vector3 center { get; set; }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        internal override float Enter(Vector3 origin, Vector3 direction)
        {
            Vector3 s = transform.lossyScale;
            float r = m_Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 toCenter = transform.TransformPoint(center) - origin;
            float along = Vector3.Dot(toCenter, direction);
            float miss = toCenter.sqrMagnitude - along * along;
            if (miss > r * r) return -1f;
            // A ray that starts inside the shape does not hit it, as in the engine.
            float t = along - (float)Math.Sqrt(r * r - miss);
            return t >= 0f ? t : -1f;
        }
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

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Enter(origin, d);
                // Only collider, distance and point are filled in, so normal stays zero; Unity
                // also gives the surface normal.
                if (t >= 0f && t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
            }
            return hitInfo.collider != null;
        }
    }
}
