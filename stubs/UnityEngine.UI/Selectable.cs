// Stand-in for Unity's UnityEngine.UI.Selectable and ColorBlock: the interactable flag (also ruled by CanvasGroups above it), the target graphic and its color block; pointer events are taken and nothing is tinted.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [System.Serializable]
    public struct ColorBlock
    {
        [SerializeField] private Color m_NormalColor;
        [SerializeField] private Color m_HighlightedColor;
        [SerializeField] private Color m_PressedColor;
        [SerializeField] private Color m_DisabledColor;
        [SerializeField] private float m_ColorMultiplier;
        [SerializeField] private float m_FadeDuration;

        public Color normalColor { get { return m_NormalColor; } set { m_NormalColor = value; } }
        public Color highlightedColor { get { return m_HighlightedColor; } set { m_HighlightedColor = value; } }
        public Color pressedColor { get { return m_PressedColor; } set { m_PressedColor = value; } }
        public Color disabledColor { get { return m_DisabledColor; } set { m_DisabledColor = value; } }
        public float colorMultiplier { get { return m_ColorMultiplier; } set { m_ColorMultiplier = value; } }
        public float fadeDuration { get { return m_FadeDuration; } set { m_FadeDuration = value; } }

        public static ColorBlock defaultColorBlock
        {
            get
            {
                ColorBlock c = new ColorBlock();
                c.m_NormalColor = new Color32(255, 255, 255, 255);
                c.m_HighlightedColor = new Color32(245, 245, 245, 255);
                c.m_PressedColor = new Color32(200, 200, 200, 255);
                c.m_DisabledColor = new Color32(200, 200, 200, 128);
                c.m_ColorMultiplier = 1.0f;
                c.m_FadeDuration = 0.1f;
                return c;
            }
        }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;

        [SerializeField] private Graphic m_TargetGraphic;

        [SerializeField] private bool m_Interactable = true;

        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }

        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }

        // The editor sets the target graphic to the object's own graphic; here it is looked up on first use.
        public Image image
        {
            get
            {
                // A blank button's graphic is taken as the Image on its own object (a placeholder adds one).
                if (!(m_TargetGraphic is Image)) m_TargetGraphic = GetComponent<Image>() ?? m_TargetGraphic;
                return m_TargetGraphic as Image;
            }
            set { m_TargetGraphic = value; }
        }

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        protected override void Awake()
        {
            if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>();
        }

        // Interactable when its own flag is set and no CanvasGroup above it (up to one that ignores its parents) forbids it.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.interactable) return false;
                    if (group.ignoreParentGroups) stop = true;
                }
                if (stop) break;
            }
            return true;
        }

        public virtual void Select()
        {
            if (EventSystem.current == null) return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }

        public virtual void OnPointerDown(PointerEventData eventData) { }

        public virtual void OnPointerUp(PointerEventData eventData) { }

        public virtual void OnPointerEnter(PointerEventData eventData) { }

        public virtual void OnPointerExit(PointerEventData eventData) { }
    }
}
