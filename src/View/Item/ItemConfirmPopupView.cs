/*
 * Confirmation popup shown before using one item. Show takes an ItemConfirmPopupData and copies
 * the master's id, name and description into the view. It adds the notice text only for a positive
 * effect type and shows the owned count beside the count after one use. It then sets the icon and
 * calls the base PopupView Show. The use button passes the stored id and this popup to the
 * item-list handler.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Item;
using Alice.Model.Item;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Item
{
    /// <summary>
    /// アイテム容器
    /// </summary>
    public class ItemConfirmPopupView : PopupView
    {
        /// <summary>
        /// Bundles what Show needs; the icon travels as a Sprite rather than as an Image component.
        /// </summary>
        public class ItemConfirmPopupData
        {
            public ItemMstModel itemMst;
            public int itemCount;
            public Sprite itemIconImage;
            public ItemConfirmPopupData(ItemMstModel itemMst, int itemCount ,Sprite itemIconImage)
            {
                this.itemMst = itemMst;
                this.itemCount = itemCount;
                this.itemIconImage = itemIconImage;
            }
        }

        [SerializeField]
        private Text itemNameText;
        [SerializeField]
        private Text itemDescriptionText;
        [SerializeField]
        private Text itemNoticeDescriptionText;
        [SerializeField]
        private Text itemCountText;
        [SerializeField]
        private Text itemResultText;
        [SerializeField]
        private Image itemIconImage;
        private int itemMstId;
        public override void Show<T>(Transform container, T data, System.Action action)
        {
            // Data of any other type becomes null through the as cast, and the next line then
            // throws.
            ItemConfirmPopupData itemConfirmPopup = data as ItemConfirmPopupData;
            ItemMstModel itemMst = itemConfirmPopup.itemMst;
            this.itemMstId = itemMst.ItemMstId;
            this.itemNameText.text = itemMst.Name;
            this.itemDescriptionText.text = itemMst.Description;
            // A zero or negative effect type clears the notice, so text from an earlier showing
            // does not remain.
            if (itemMst.EffectType <= 0)
            {
                this.itemNoticeDescriptionText.text = string.Empty;
            }
            else
            {
                this.itemNoticeDescriptionText.text = itemMst.NoticeDescription;
            }

            this.itemCountText.text = itemConfirmPopup.itemCount.ToString("#,0");
            // Count after one use, e.g. 5 is shown as 4; a count of 0 would show -1.
            this.itemResultText.text = (itemConfirmPopup.itemCount - 1).ToString("#,0");
            this.itemIconImage.sprite = itemConfirmPopup.itemIconImage;
            base.Show(container, data, action);
        }
        public void ItemButtonUse()
        {
            // Passing this popup lets the handler act on the instance that was clicked.
            ExecuteEvents.Execute<IItemListEventHandler>(BaseController.Instance.gameObject, null,
                (controller, data) => controller.OnItemButtonUse(this.itemMstId,this));
        }
    }
}
