// Stand-in for Unity's UnityEngine.UI layout components (LayoutElement, LayoutGroup, HorizontalOrVerticalLayoutGroup, HorizontalLayoutGroup, VerticalLayoutGroup, GridLayoutGroup): they hold their settings; no layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        [SerializeField] private float m_MinWidth = -1;
        [SerializeField] private float m_MinHeight = -1;
        [SerializeField] private float m_PreferredWidth = -1;
        [SerializeField] private float m_PreferredHeight = -1;

        public virtual float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();

        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }

        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing = 0;
        [SerializeField] protected bool m_ChildForceExpandWidth = true;
        [SerializeField] protected bool m_ChildForceExpandHeight = true;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public bool childForceExpandWidth { get { return m_ChildForceExpandWidth; } set { m_ChildForceExpandWidth = value; } }
        public bool childForceExpandHeight { get { return m_ChildForceExpandHeight; } set { m_ChildForceExpandHeight = value; } }
    }

    /// <summary>
    /// Empty in this stub; Unity's HorizontalLayoutGroup places the children side by side in a row.
    /// </summary>
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    /// <summary>
    /// Empty in this stub; Unity's VerticalLayoutGroup stacks the children in a column.
    /// </summary>
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }
}
