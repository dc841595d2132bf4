// Stand-in for Unity's UnityEngine.Material: a shader plus named properties (colors, floats, textures, vectors, keywords) that are kept and read back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Shader m_Shader;
        int m_RenderQueue = -1;
        Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
        Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();
        List<string> m_Keywords = new List<string>();

        public Material(Shader shader)
        {
            m_Shader = shader;
            name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            if (source != null)
            {
                name = source.name;
                m_Shader = source.m_Shader;
                CopyPropertiesFromMaterial(source);
            }
        }

        public Shader shader { get { return m_Shader; } set { m_Shader = value; } }

        public int renderQueue
        {
            get { return m_RenderQueue >= 0 ? m_RenderQueue : (m_Shader != null ? m_Shader.renderQueue : 2000); }
            set { m_RenderQueue = value; }
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public string[] shaderKeywords { get { return m_Keywords.ToArray(); } set { m_Keywords = new List<string>(value ?? new string[0]); } }
        public void EnableKeyword(string keyword) { if (!m_Keywords.Contains(keyword)) m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }

        /// <summary>
        /// Finds only names set earlier through SetColor, SetFloat, SetInt or SetTexture, unlike
        /// Unity, which asks whether the material's shader declares the property.
        /// </summary>
        public bool HasProperty(string name)
        {
            return m_Colors.ContainsKey(name) || m_Floats.ContainsKey(name) || m_Textures.ContainsKey(name);
        }
        public bool HasProperty(int nameID) { return HasProperty(Shader.IdToName(nameID)); }

        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public void SetColor(int nameID, Color value) { SetColor(Shader.IdToName(nameID), value); }
        public Color GetColor(string name)
        {
            Color c;
            return m_Colors.TryGetValue(name, out c) ? c : Color.white;
        }
        public Color GetColor(int nameID) { return GetColor(Shader.IdToName(nameID)); }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.IdToName(nameID), value); }
        public float GetFloat(string name)
        {
            float f;
            return m_Floats.TryGetValue(name, out f) ? f : 0f;
        }
        public float GetFloat(int nameID) { return GetFloat(Shader.IdToName(nameID)); }

        public void SetInt(string name, int value) { SetFloat(name, value); }
        public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public int GetInt(int nameID) { return (int)GetFloat(nameID); }

        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public void SetTexture(int nameID, Texture value) { SetTexture(Shader.IdToName(nameID), value); }
        public Texture GetTexture(string name)
        {
            Texture t;
            return m_Textures.TryGetValue(name, out t) ? t : null;
        }
        public Texture GetTexture(int nameID) { return GetTexture(Shader.IdToName(nameID)); }

        public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
        public Vector2 GetTextureOffset(string name)
        {
            Vector2 v;
            return m_Offsets.TryGetValue(name, out v) ? v : Vector2.zero;
        }
        public void SetTextureScale(string name, Vector2 value) { m_Scales[name] = value; }
        public Vector2 GetTextureScale(string name)
        {
            Vector2 v;
            return m_Scales.TryGetValue(name, out v) ? v : Vector2.one;
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (mat == null) return;
            m_RenderQueue = mat.m_RenderQueue;
            m_Colors = new Dictionary<string, Color>(mat.m_Colors);
            m_Floats = new Dictionary<string, float>(mat.m_Floats);
            m_Textures = new Dictionary<string, Texture>(mat.m_Textures);
            m_Offsets = new Dictionary<string, Vector2>(mat.m_Offsets);
            m_Scales = new Dictionary<string, Vector2>(mat.m_Scales);
            m_Keywords = new List<string>(mat.m_Keywords);
        }
    }
}
