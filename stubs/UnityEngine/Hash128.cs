// Stand-in for Unity's UnityEngine.Hash128: a 128-bit hash value (used as an asset bundle cache key).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Hash128 : IEquatable<Hash128>
    {
        uint m_u32_0;
        uint m_u32_1;
        uint m_u32_2;
        uint m_u32_3;

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { m_u32_0 = u32_0; m_u32_1 = u32_1; m_u32_2 = u32_2; m_u32_3 = u32_3; }

        public bool isValid { get { return m_u32_0 != 0 || m_u32_1 != 0 || m_u32_2 != 0 || m_u32_3 != 0; } }

        public bool Equals(Hash128 other) { return m_u32_0 == other.m_u32_0 && m_u32_1 == other.m_u32_1 && m_u32_2 == other.m_u32_2 && m_u32_3 == other.m_u32_3; }
        public override bool Equals(object obj) { return obj is Hash128 && Equals((Hash128)obj); }
        public override int GetHashCode() { return (int)(m_u32_0 ^ m_u32_1 ^ m_u32_2 ^ m_u32_3); }
        public override string ToString() { return string.Format("{0:x8}{1:x8}{2:x8}{3:x8}", m_u32_0, m_u32_1, m_u32_2, m_u32_3); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
        public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
    }
}
