// Stand-in for Unity's UnityEngine.UI.Shadow: holds the shadow color and offset of its graphic; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Shadow : UIBehaviour
    {
        [SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        [SerializeField] private Vector2 m_EffectDistance = new Vector2(1f, -1f);

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }

        public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = value; } }
    }
}
