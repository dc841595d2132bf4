// Stand-in for Unity's UnityEngine.Keyframe and AnimationCurve: keys over time, evaluated linearly between keys (clamped at the ends).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Evaluate ignores the tangents, so EaseInOut gives the same straight line as Linear here,
    /// unlike Unity, which eases between the keys. There is no preWrapMode or postWrapMode either,
    /// so a time outside the keys always gives the value of the nearest end key.
    /// </summary>
    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get { return m_Keys.ToArray(); }
            set
            {
                m_Keys = new List<Keyframe>(value ?? new Keyframe[0]);
                m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length { get { return m_Keys.Count; } }

        public Keyframe this[int index] { get { return m_Keys[index]; } }

        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            Keyframe last = m_Keys[m_Keys.Count - 1];
            if (time >= last.time) return last.value;
            for (int i = 1; i < m_Keys.Count; i++)
            {
                Keyframe b = m_Keys[i];
                if (time <= b.time)
                {
                    Keyframe a = m_Keys[i - 1];
                    float span = b.time - a.time;
                    if (span <= 0f) return b.value;
                    return a.value + (b.value - a.value) * ((time - a.time) / span);
                }
            }
            return last.value;
        }

        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            for (int i = 0; i < m_Keys.Count; i++)
            {
                if (m_Keys[i].time == key.time) return -1;
                if (m_Keys[i].time > key.time)
                {
                    m_Keys.Insert(i, key);
                    return i;
                }
            }
            m_Keys.Add(key);
            return m_Keys.Count - 1;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }
}
