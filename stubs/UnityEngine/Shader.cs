// Stand-in for Unity's UnityEngine.Shader: a named shader asset; Find hands out one object per name, property names map to stable ids.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

        public int renderQueue { get; set; }
        public bool isSupported { get { return true; } }

        /// <summary>
        /// Any non-null name gets a shader here, created on first use with render queue 2000. Unity
        /// returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            lock (s_Shaders)
            {
                Shader shader;
                if (!s_Shaders.TryGetValue(name, out shader) || !IsAlive(shader))
                {
                    shader = new Shader();
                    shader.name = name;
                    shader.renderQueue = 2000;
                    s_Shaders[name] = shader;
                }
                return shader;
            }
        }

        public static int PropertyToID(string name)
        {
            lock (s_PropertyIds)
            {
                int id;
                if (!s_PropertyIds.TryGetValue(name, out id))
                {
                    id = s_PropertyIds.Count + 1;
                    s_PropertyIds[name] = id;
                }
                return id;
            }
        }

        internal static string IdToName(int id)
        {
            lock (s_PropertyIds)
            {
                foreach (KeyValuePair<string, int> pair in s_PropertyIds) if (pair.Value == id) return pair.Key;
            }
            return "";
        }
    }
}
