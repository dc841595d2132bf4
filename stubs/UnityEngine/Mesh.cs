// Stand-in for Unity's UnityEngine.Mesh: vertex data kept in arrays; bounds recomputed from the vertices.
using System;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; } }
        /// <summary>
        /// Kept and returned by reference here, while Unity's mesh array getters return copies.
        /// </summary>
        public Vector3[] normals { get; set; }
        public Vector2[] uv { get; set; }
        public Color[] colors { get; set; }
        public Color32[] colors32 { get; set; }
        public int[] triangles { get; set; }
        public Bounds bounds { get; set; }
        public int vertexCount { get { return m_Vertices.Length; } }

        public Mesh()
        {
            uv = new Vector2[0];
            colors = new Color[0];
            triangles = new int[0];
        }

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            normals = null;
            uv = new Vector2[0];
            colors = new Color[0];
            colors32 = null;
            triangles = new int[0];
            bounds = default(Bounds);
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = default(Bounds); return; }
            Vector3 lo = m_Vertices[0], hi = m_Vertices[0];
            foreach (Vector3 v in m_Vertices) { lo = Vector3.Min(lo, v); hi = Vector3.Max(hi, v); }
            bounds = new Bounds((lo + hi) * 0.5f, hi - lo);
        }

        /// <summary>
        /// Does nothing here; Unity recomputes normals from the triangles and vertices.
        /// </summary>
        public void RecalculateNormals() { }
    }
}
