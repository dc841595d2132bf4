/*
 * Wraps a single Text label so that bonus rows cloned from this template can set their text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopPartBonusTextView : UnityEngine.MonoBehaviour
    {
        [SerializeField]
        private Text bonusText;

        public void SetText(string text)
        {
            bonusText.text = text;
        }
    }
}
