// Stand-in for Unity's UnityEngine.UI.ScrollRect: holds the scroll position as normalized values (moved by drags in proportion to how far the content overhangs the viewport), the velocity and the settings; a change invokes onValueChanged and sets the scrollbars. Nothing moves by itself.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;

        [SerializeField] private bool m_Horizontal = true;

        [SerializeField] private bool m_Vertical = true;

        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;

        /// <summary>
        /// Elasticity, inertia and deceleration rate are only stored; Unity's ScrollRect uses them
        /// each frame to spring back and coast.
        /// </summary>
        [SerializeField] private float m_Elasticity = 0.1f;

        [SerializeField] private bool m_Inertia = true;

        [SerializeField] private float m_DecelerationRate = 0.135f;

        [SerializeField] private float m_ScrollSensitivity = 1.0f;

        [SerializeField] private RectTransform m_Viewport;

        [SerializeField] private Scrollbar m_HorizontalScrollbar;

        [SerializeField] private Scrollbar m_VerticalScrollbar;

        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        private Vector2 m_Velocity;

        private bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }

        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }

        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }

        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }

        public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }

        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }

        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }

        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }

        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }

        public Scrollbar horizontalScrollbar
        {
            get { return m_HorizontalScrollbar; }
            set
            {
                if (m_HorizontalScrollbar) m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
                m_HorizontalScrollbar = value;
                if (m_HorizontalScrollbar) m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            }
        }

        public Scrollbar verticalScrollbar
        {
            get { return m_VerticalScrollbar; }
            set
            {
                if (m_VerticalScrollbar) m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
                m_VerticalScrollbar = value;
                if (m_VerticalScrollbar) m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
            }
        }

        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetPosition(value.x, value.y); }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { SetPosition(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { SetPosition(m_NormalizedPosition.x, value); }
        }

        private void SetHorizontalNormalizedPosition(float value) { horizontalNormalizedPosition = value; }

        private void SetVerticalNormalizedPosition(float value) { verticalNormalizedPosition = value; }

        /// <summary>
        /// The value is stored and reported at once; Unity's setter moves the content's anchored
        /// position instead, and its onValueChanged fires later, in LateUpdate, once the content
        /// has moved.
        /// </summary>
        private void SetPosition(float x, float y)
        {
            if (m_MovementType == MovementType.Clamped)
            {
                x = Mathf.Clamp01(x);
                y = Mathf.Clamp01(y);
            }
            if (m_NormalizedPosition.x == x && m_NormalizedPosition.y == y) return;
            m_NormalizedPosition = new Vector2(x, y);
            // Only the bar values are set; Unity also sizes each bar to the share of the content
            // the viewport shows.
            if (m_HorizontalScrollbar) m_HorizontalScrollbar.value = x;
            if (m_VerticalScrollbar) m_VerticalScrollbar.value = y;
            m_OnValueChanged.Invoke(m_NormalizedPosition);
        }

        // How far the content overhangs the viewport, in each axis (0 when it fits).
        private Vector2 Overhang()
        {
            RectTransform view = viewRect;
            if (m_Content == null || view == null) return Vector2.zero;
            return new Vector2(Mathf.Max(0f, m_Content.rect.width - view.rect.width), Mathf.Max(0f, m_Content.rect.height - view.rect.height));
        }

        public virtual void StopMovement() { m_Velocity = Vector2.zero; }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!IsActive()) return;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging) return;
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!IsActive()) return;
            MoveBy(eventData.delta);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Dragging = false;
        }

        // Dragging the content by delta pixels: content moving up shows what is below, a lower vertical position.
        private void MoveBy(Vector2 delta)
        {
            // Unity moves the content by the pointer's travel since the drag began and, in Elastic
            // mode, damps moves past the edges; here each event's delta shifts the value directly,
            // so 50 pixels over a 200-pixel overhang shift it by 0.25, with no limit unless
            // Clamped.
            Vector2 overhang = Overhang();
            float x = m_NormalizedPosition.x;
            float y = m_NormalizedPosition.y;
            if (m_Horizontal && overhang.x > 0f) x -= delta.x / overhang.x;
            if (m_Vertical && overhang.y > 0f) y -= delta.y / overhang.y;
            SetPosition(x, y);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_HorizontalScrollbar) m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            if (m_VerticalScrollbar) m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
        }

        protected override void OnDisable()
        {
            if (m_HorizontalScrollbar) m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
            if (m_VerticalScrollbar) m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }
    }
}
