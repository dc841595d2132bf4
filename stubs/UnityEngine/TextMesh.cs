// Stand-in for Unity's UnityEngine.TextMesh: 3D text whose settings are kept; nothing is drawn.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1f;
        public TextAnchor anchor { get; set; }
    }
}
