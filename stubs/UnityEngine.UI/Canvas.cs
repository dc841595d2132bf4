// Stand-in for Unity's UnityEngine.Canvas, RenderMode and CanvasGroup (namespace UnityEngine, kept beside the UI): they hold their settings; nothing is drawn, so updating the canvases does nothing.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        private static Material s_DefaultCanvasMaterial;

        [SerializeField] private RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;

        [SerializeField] private Camera m_Camera;

        [SerializeField] private float m_ScaleFactor = 1.0f;

        [SerializeField] private bool m_OverrideSorting;

        [SerializeField] private int m_SortingOrder;

        [SerializeField] private string m_SortingLayerName = "Default";

        /// <summary>
        /// Only the mode is stored in this stub; Unity also drives the canvas's RectTransform to
        /// fill the screen in the screen-space modes.
        /// </summary>
        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; } }

        public Camera worldCamera { get { return m_Camera; } set { m_Camera = value; } }

        public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = value; } }

        public bool overrideSorting { get { return m_OverrideSorting; } set { m_OverrideSorting = value; } }

        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }

        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }

        public static void ForceUpdateCanvases() { }

        public static Material GetDefaultCanvasMaterial()
        {
            if (s_DefaultCanvasMaterial == null) s_DefaultCanvasMaterial = new Material(Shader.Find("UI/Default"));
            return s_DefaultCanvasMaterial;
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;

        [SerializeField] private bool m_Interactable = true;

        [SerializeField] private bool m_BlocksRaycasts = true;

        [SerializeField] private bool m_IgnoreParentGroups;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }

        public bool ignoreParentGroups { get { return m_IgnoreParentGroups; } set { m_IgnoreParentGroups = value; } }
    }
}
