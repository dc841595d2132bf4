using Alice.Model.Item;
using Aries.Common;
using Alice.View.Item;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    /// <summary>
    /// One evolution material slot: the item icon and "owned/required", red when short.
    /// </summary>
    public class ItemViewParts : MonoBehaviour
    {
        [SerializeField]
        private ItemView itemView;

        [SerializeField]
        private Text itemCountValueText;

        [SerializeField]
        private Color enoughColor = Color.white;

        [SerializeField]
        private Color shortageColor = Color.red;

        /// <summary>
        /// Shows the item with its owned count against requiredNum; with onlyRequired only the
        /// required count is shown.
        /// </summary>
        public void Initialize(ItemModel itemModel, int requiredNum, bool onlyRequired)
        {
            gameObject.SetActive(true);
            if (itemView != null)
            {
                itemView.InitializeObjectView(AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(itemModel.ItemMstId));
            }
            if (itemCountValueText == null)
            {
                return;
            }
            itemCountValueText.text = onlyRequired
                ? "×" + requiredNum.ToString("#,0")
                : itemModel.Count.ToString("#,0") + "/" + requiredNum.ToString("#,0");
            itemCountValueText.color = itemModel.Count >= requiredNum ? enoughColor : shortageColor;
        }
    }
}
