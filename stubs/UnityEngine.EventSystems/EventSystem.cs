// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the current event system (made on first use) holds the selected object and tells it of selection changes; no pointer is ever over UI, no ray hits.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        private GameObject m_CurrentSelected;

        private bool m_SelectionGuard;

        [SerializeField]
        private int m_DragThreshold = 10;

        public static EventSystem current
        {
            get
            {
                // Scenes are not written, so the scene's EventSystem is made on first use.
                if (m_EventSystems.Count == 0)
                {
                    // Unity returns null when no EventSystem is enabled, but here one is made and
                    // kept across scenes.
                    GameObject go = new GameObject("EventSystem");
                    DontDestroyOnLoad(go);
                    EventSystem es = go.AddComponent<EventSystem>();
                    if (!m_EventSystems.Contains(es)) m_EventSystems.Add(es);
                }
                return m_EventSystems[0];
            }
            set
            {
                int index = m_EventSystems.IndexOf(value);
                if (index >= 0)
                {
                    m_EventSystems.RemoveAt(index);
                    m_EventSystems.Insert(0, value);
                }
            }
        }

        public int pixelDragThreshold { get { return m_DragThreshold; } set { m_DragThreshold = value; } }

        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A selection made while a selection change is running is dropped silently, whereas
            // Unity logs an error before ignoring it.
            if (m_SelectionGuard) return;
            if (selected == m_CurrentSelected) return;
            m_SelectionGuard = true;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        public bool IsPointerOverGameObject() { return false; }

        public bool IsPointerOverGameObject(int pointerId) { return false; }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!m_EventSystems.Contains(this)) m_EventSystems.Add(this);
        }

        protected override void OnDisable()
        {
            m_EventSystems.Remove(this);
            base.OnDisable();
        }
    }
}
