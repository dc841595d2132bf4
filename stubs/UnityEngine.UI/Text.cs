// Stand-in for Unity's UnityEngine.UI.Text: keeps the text as set (null as empty), its font size and alignment; its preferred size is an estimate from the text and the font size, since no glyph is laid out.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] private int m_FontSize = 14;

        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;

        [SerializeField] protected string m_Text = string.Empty;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text)) return;
                    m_Text = "";
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }
        }

        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; SetAllDirty(); } }

        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; SetAllDirty(); } }

        // Estimate: a wide (non-Latin) character is fontSize wide, a narrow one half of that; rich-text tags take no room.
        public virtual float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in VisibleText().Split('\n'))
                {
                    float width = 0f;
                    foreach (char c in line) width += c < 0x2E80 ? m_FontSize * 0.5f : m_FontSize;
                    if (width > widest) widest = width;
                }
                return widest;
            }
        }

        public virtual float preferredHeight
        {
            get
            {
                string visible = VisibleText();
                if (visible.Length == 0) return 0f;
                return visible.Split('\n').Length * m_FontSize;
            }
        }

        private string VisibleText()
        {
            string value = m_Text ?? string.Empty;
            return System.Text.RegularExpressions.Regex.Replace(value, "</?(b|i|size|color|material|quad)(=[^>]*)?>", "");
        }
    }
}
