// Stand-in for Unity's UnityEngine.Gradient and its color/alpha keys: evaluated linearly between keys (white when it has none, as a new Gradient is).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        GradientColorKey[] m_ColorKeys = new GradientColorKey[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        GradientAlphaKey[] m_AlphaKeys = new GradientAlphaKey[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        /// <summary>
        /// The getter hands out the stored array, so writing into it changes this gradient; Unity
        /// returns a copy.
        /// </summary>
        public GradientColorKey[] colorKeys { get { return m_ColorKeys; } set { m_ColorKeys = value ?? new GradientColorKey[0]; Array.Sort(m_ColorKeys, (a, b) => a.time.CompareTo(b.time)); } }
        public GradientAlphaKey[] alphaKeys { get { return m_AlphaKeys; } set { m_AlphaKeys = value ?? new GradientAlphaKey[0]; Array.Sort(m_AlphaKeys, (a, b) => a.time.CompareTo(b.time)); } }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            int n = m_ColorKeys.Length;
            if (n > 0)
            {
                if (time <= m_ColorKeys[0].time) c = m_ColorKeys[0].color;
                else if (time >= m_ColorKeys[n - 1].time) c = m_ColorKeys[n - 1].color;
                else
                {
                    for (int i = 1; i < n; i++)
                    {
                        if (time <= m_ColorKeys[i].time)
                        {
                            GradientColorKey a = m_ColorKeys[i - 1], b = m_ColorKeys[i];
                            float span = b.time - a.time;
                            c = span > 0f ? Color.LerpUnclamped(a.color, b.color, (time - a.time) / span) : b.color;
                            break;
                        }
                    }
                }
            }
            float alpha = 1f;
            int m = m_AlphaKeys.Length;
            if (m > 0)
            {
                if (time <= m_AlphaKeys[0].time) alpha = m_AlphaKeys[0].alpha;
                else if (time >= m_AlphaKeys[m - 1].time) alpha = m_AlphaKeys[m - 1].alpha;
                else
                {
                    for (int i = 1; i < m; i++)
                    {
                        if (time <= m_AlphaKeys[i].time)
                        {
                            GradientAlphaKey a = m_AlphaKeys[i - 1], b = m_AlphaKeys[i];
                            float span = b.time - a.time;
                            alpha = span > 0f ? a.alpha + (b.alpha - a.alpha) * (time - a.time) / span : b.alpha;
                            break;
                        }
                    }
                }
            }
            c.a = alpha;
            return c;
        }
    }
}
