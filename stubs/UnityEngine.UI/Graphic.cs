// Stand-in for Unity's UnityEngine.UI.Graphic and MaskableGraphic: a UI element's color, material and raycast flag, held as values; nothing is drawn and the dirty marks do nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Material m_Material;

        [SerializeField] private Color m_Color = Color.white;

        [SerializeField] private bool m_RaycastTarget = true;

        public static Material defaultGraphicMaterial { get { return Canvas.GetDefaultCanvasMaterial(); } }

        public virtual Color color { get { return m_Color; } set { m_Color = value; SetVerticesDirty(); } }

        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set { m_Material = value; SetMaterialDirty(); }
        }

        public virtual Material materialForRendering { get { return material; } }

        /// <summary>
        /// Gives null in this stub, where Unity's Graphic returns a plain white texture.
        /// </summary>
        public virtual Texture mainTexture { get { return null; } }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty() { }

        public virtual void SetVerticesDirty() { }

        public virtual void SetMaterialDirty() { }

        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] private bool m_Maskable = true;

        public bool maskable { get { return m_Maskable; } set { m_Maskable = value; } }
    }
}
