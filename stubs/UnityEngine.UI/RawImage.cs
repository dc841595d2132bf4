// Stand-in for Unity's UnityEngine.UI.RawImage: holds its texture and UV rectangle; nothing is drawn.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;

        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        /// <summary>
        /// Null when no texture is set; Unity falls back to the material's texture or white.
        /// </summary>
        public override Texture mainTexture { get { return m_Texture; } }

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (m_Texture == value) return;
                m_Texture = value;
                SetVerticesDirty();
                SetMaterialDirty();
            }
        }

        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; SetVerticesDirty(); } }
    }
}
