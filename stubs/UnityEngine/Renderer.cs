// Stand-in for Unity's UnityEngine.Renderer family (MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer, TrailRenderer) and MeshFilter: they keep their materials, sorting and settings; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material[] m_SharedMaterials = new Material[0];
        Material[] m_Materials;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        /// <summary>
        /// Only the enabled flag and the GameObject's active state count here; Unity's isVisible is
        /// true only while some camera sees the renderer.
        /// </summary>
        public bool isVisible { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }

        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName
        {
            get { return SortingLayer.IDToName(sortingLayerID); }
            set { sortingLayerID = SortingLayer.NameToID(value); }
        }

        /// <summary>
        /// Always a zero-size box at the transform's position in this stub; Unity gives the
        /// world-space box around what the renderer draws.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero); } }

        public Material sharedMaterial
        {
            get { return m_SharedMaterials.Length > 0 ? m_SharedMaterials[0] : null; }
            set
            {
                if (m_SharedMaterials.Length == 0) m_SharedMaterials = new Material[1];
                m_SharedMaterials[0] = value;
                m_Materials = null;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_SharedMaterials.Clone(); }
            set { m_SharedMaterials = value != null ? (Material[])value.Clone() : new Material[0]; m_Materials = null; }
        }

        // As in Unity, reading material(s) gives this renderer its own copies of the shared materials.
        public Material material
        {
            get
            {
                if (m_SharedMaterials.Length == 0) m_SharedMaterials = new Material[] { new Material(Shader.Find("Standard")) };
                return materials[0];
            }
            set { sharedMaterial = value; if (value != null) m_Materials = (Material[])m_SharedMaterials.Clone(); }
        }

        public Material[] materials
        {
            get
            {
                if (m_Materials == null || m_Materials.Length != m_SharedMaterials.Length)
                {
                    m_Materials = new Material[m_SharedMaterials.Length];
                    for (int i = 0; i < m_SharedMaterials.Length; i++)
                    {
                        Material src = m_SharedMaterials[i];
                        if (src == null) continue;
                        Material own = new Material(src);
                        own.name = src.name + " (Instance)";
                        m_Materials[i] = own;
                        m_SharedMaterials[i] = own;
                    }
                }
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; m_Materials = value != null ? (Material[])value.Clone() : null; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public enum SpriteDrawMode
    {
        Simple = 0,
        Sliced = 1,
        Tiled = 2,
    }

    public sealed class SpriteRenderer : Renderer
    {
        Color m_Color = Color.white;

        public Sprite sprite { get; set; }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size { get; set; }
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];

        public Color startColor { get; set; }
        public Color endColor { get; set; }
        public float startWidth { get; set; }
        public float endWidth { get; set; }
        public bool useWorldSpace { get; set; }

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { Array.Resize(ref m_Positions, Math.Max(0, value)); }
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index >= 0 && index < m_Positions.Length) m_Positions[index] = position;
        }
        public Vector3 GetPosition(int index) { return index >= 0 && index < m_Positions.Length ? m_Positions[index] : Vector3.zero; }
        public void SetPositions(Vector3[] positions)
        {
            m_Positions = positions != null ? (Vector3[])positions.Clone() : new Vector3[0];
        }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; }
        /// <summary>
        /// Does nothing in this stub, as no trail points are kept; Unity's Clear removes every
        /// point of the trail.
        /// </summary>
        public void Clear() { }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        /// <summary>
        /// Unity's mesh getter gives this filter its own copy of a shared mesh; this stub returns
        /// the shared mesh itself and only makes an empty one when none is set.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null) m_Mesh = new Mesh();
                return m_Mesh;
            }
            set { m_Mesh = value; }
        }
    }

    // Sorting layers by name: "Default" is 0; other names get ids in the order they are first named.
    public struct SortingLayer
    {
        static readonly System.Collections.Generic.List<string> s_Names = new System.Collections.Generic.List<string> { "Default" };

        public static int NameToID(string name)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            lock (s_Names)
            {
                int i = s_Names.IndexOf(name);
                if (i < 0) { s_Names.Add(name); i = s_Names.Count - 1; }
                return i;
            }
        }

        public static string IDToName(int id)
        {
            lock (s_Names) { return id >= 0 && id < s_Names.Count ? s_Names[id] : ""; }
        }
    }
}
