// Stand-in for Unity's UnityEngine.TextAsset: a text/bytes asset; placeholders (missing art) are empty.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] m_bytes = new byte[0];

        public TextAsset() { }

        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }

        public string text { get { return Encoding.UTF8.GetString(m_bytes); } }

        public byte[] bytes { get { return m_bytes; } }

        public override string ToString() { return text; }
    }
}
