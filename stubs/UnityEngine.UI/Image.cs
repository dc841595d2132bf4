// Stand-in for Unity's UnityEngine.UI.Image: holds its sprite, override sprite and fill amount; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;

        [System.NonSerialized] private Sprite m_OverrideSprite;

        [SerializeField] private float m_FillAmount = 1.0f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value) return;
                m_Sprite = value;
                SetAllDirty();
            }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite == null ? sprite : m_OverrideSprite; }
            set
            {
                if (m_OverrideSprite == value) return;
                m_OverrideSprite = value;
                SetAllDirty();
            }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                float clamped = Mathf.Clamp01(value);
                if (m_FillAmount == clamped) return;
                m_FillAmount = clamped;
                SetVerticesDirty();
            }
        }

        /// <summary>
        /// With no sprite this gives null; Unity's Image gives the material's texture or white.
        /// </summary>
        public override Texture mainTexture
        {
            get
            {
                Sprite active = overrideSprite;
                return active == null ? null : active.texture;
            }
        }

        // Sizes the RectTransform to the sprite's pixel size, as Unity does for a plain image.
        public override void SetNativeSize()
        {
            Sprite active = overrideSprite;
            RectTransform rt = rectTransform;
            if (active == null || rt == null) return;
            rt.anchorMax = rt.anchorMin;
            // Unity divides these sizes by the sprite's pixels per unit against the canvas's
            // reference value; here raw pixels are used.
            rt.sizeDelta = new Vector2(active.rect.width, active.rect.height);
            SetAllDirty();
        }
    }
}
