// Stand-in for Unity's text and layout value types (UnityEngine.TextAnchor, RectOffset) and the immediate-mode GUI (GUIStyle, GUILayoutOption, GUILayout): values are kept, the GUI draws nothing.
using System;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8,
    }

    [Serializable]
    public class RectOffset
    {
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }

        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }

        public override string ToString() { return string.Format("RectOffset (l:{0} r:{1} t:{2} b:{3})", left, right, top, bottom); }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public bool wordWrap { get; set; }
        public TextAnchor alignment { get; set; }
    }

    public sealed class GUILayoutOption
    {
    }

    public class GUILayout
    {
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        /// <summary>
        /// Hands the text back unchanged since no input reaches it, whereas Unity returns whatever
        /// the user typed into the area.
        /// </summary>
        public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) { return text; }
    }
}
