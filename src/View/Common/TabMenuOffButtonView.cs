/*
 * On every enable, resets the tab to its off look. The tab image and text shadow turn white when
 * they are assigned, and the object moves back to its parent's origin.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
    [RequireComponent(typeof(Image))]
    public class TabMenuOffButtonView : MonoBehaviour
    {
        [SerializeField]
        private Image imageTab;
        [SerializeField]
        private Shadow textShadow;

        void OnEnable()
        {
            if (imageTab != null)
                imageTab.color = Color.white;

            if (textShadow != null)
                textShadow.effectColor = Color.white;

            transform.localPosition = Vector2.zero;
        }
    }
}
