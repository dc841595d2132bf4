/*
 * Panel for one inventory-extension purchase. SetUI clamps its numbers, then builds the title, the
 * price, the extension amount line and the current/maximum holding line from format strings filled
 * with the type label. The Type field, set in the inspector, lets callers tell panels apart by
 * button type.
 */
using Alice.Controller.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopExtensionPartsView : MonoBehaviour
    {
        private const string titleStr = "擴張{0}持有欄位";
        private const string addExtensionStr1 = "擴張{0}的";
        private const string addExtensionStr2 = "持有欄位";
        private const string currentExtensionStr = "現在的{0}持有數：";
        private const string possessionStrDelimiter = "/";

        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Text priceText;

        [SerializeField]
        private Text addExtensionText;

        [SerializeField]
        private Text currentExtensionText;

        [SerializeField]
        private ItemShopTopController.ItemShopTopButtonType type;

        public ItemShopTopController.ItemShopTopButtonType Type { get { return type; } }

        public void SetUI(int currentCount, int maxCount, int extandAmount, int price, string typeStr)
        {
            price = Mathf.Clamp(price, 0, int.MaxValue);

            // The current count is capped at the maximum, e.g. 120 held with a maximum of 100
            // shows 100/100; a negative price becomes 0.
            currentCount = Mathf.Clamp(currentCount, 0, maxCount);
            maxCount = Mathf.Clamp(maxCount, 0, int.MaxValue);

            titleText.text = string.Format(titleStr, typeStr);
            priceText.text = price.ToString("#,0");

            string addExtension = string.Format(addExtensionStr1, typeStr);
            addExtension += string.Format("<color=#{0}>", "B42F00") + extandAmount.ToString("#,0") + "</color>";
            addExtension += addExtensionStr2;
            addExtensionText.text = addExtension;

            // Only the current count is colored; the slash and maximum follow uncolored, giving
            // e.g. a colored 30 followed by /100.
            string currentExtension = string.Format("<color=#{0}>", "B42F00") + currentCount.ToString("#,0") + "</color>";
            currentExtension = currentExtension + possessionStrDelimiter + maxCount.ToString("#,0");
            currentExtensionText.text = string.Format(currentExtensionStr, typeStr) + currentExtension;
        }
    }
}
