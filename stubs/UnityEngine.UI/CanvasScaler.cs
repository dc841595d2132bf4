// Stand-in for Unity's UnityEngine.UI.CanvasScaler: holds its scale settings and, each frame, gives its Canvas the scale factor they call for (a fixed factor, or the screen against the reference resolution).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }

        [SerializeField] private ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;

        [SerializeField] protected float m_ScaleFactor = 1;

        [SerializeField] protected Vector2 m_ReferenceResolution = new Vector2(800, 600);

        [SerializeField] protected float m_MatchWidthOrHeight = 0;

        public ScaleMode uiScaleMode { get { return m_UiScaleMode; } set { m_UiScaleMode = value; } }

        public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = Mathf.Max(0.01f, value); } }

        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }

        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }

        protected virtual void Update() { Handle(); }

        protected virtual void Handle()
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null) return;
            if (m_UiScaleMode == ScaleMode.ScaleWithScreenSize && m_ReferenceResolution.x > 0 && m_ReferenceResolution.y > 0 && Screen.width > 0 && Screen.height > 0)
            {
                // Matches width, height or a blend of both in log space.
                float logWidth = Mathf.Log(Screen.width / m_ReferenceResolution.x, 2);
                float logHeight = Mathf.Log(Screen.height / m_ReferenceResolution.y, 2);
                canvas.scaleFactor = Mathf.Pow(2, Mathf.Lerp(logWidth, logHeight, m_MatchWidthOrHeight));
            }
            else
            {
                canvas.scaleFactor = m_ScaleFactor;
            }
        }
    }
}
