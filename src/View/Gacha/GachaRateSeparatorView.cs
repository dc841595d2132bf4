using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    /// <summary>
    /// Blank vertical gap between list blocks; SetUI gives its height and shows it.
    /// </summary>
    public class GachaRateSeparatorView : MonoBehaviour
    {
        [SerializeField]
        LayoutElement layoutElement = null;

        public void SetUI(float height)
        {
            if (layoutElement != null)
            {
                layoutElement.preferredHeight = height;
                layoutElement.minHeight = height;
            }
            var rectTransform = transform as RectTransform;
            if (rectTransform != null)
            {
                rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, height);
            }
            gameObject.SetActive(true);
        }
    }
}
