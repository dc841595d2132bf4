// Stand-in for Unity's UnityEngine.LayerMask: layer names to indices (Unity's built-in layers, then project layers numbered from 8 as first named) and bit masks.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;

        static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
        };
        static int s_NextLayer = 8;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (s_Layers)
            {
                int layer;
                if (s_Layers.TryGetValue(layerName, out layer)) return layer;
                // Unknown names take the next free layer from 8 here, unlike Unity, which returns
                // -1 for a layer the project does not define.
                if (s_NextLayer > 31) return -1;
                layer = s_NextLayer++;
                s_Layers[layerName] = layer;
                return layer;
            }
        }
    }
}
