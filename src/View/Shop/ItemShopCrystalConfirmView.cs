/*
 * Popup that asks the player to confirm a crystal purchase. Show unpacks an InitData wrapping a
 * Product and puts the colored formatted price in the confirmation line. It fills the name line
 * with the paid amount plus any free bonus and sets the description, then calls the base
 * PopupView.Show. Data of any other type returns without showing anything.
 */
using System;
using Alice.View.Common;
using QuaviNex;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopCrystalConfirmView : Alice.View.Common.PopupView
    {
        [SerializeField]
        private Text confirmText;

        [SerializeField]
        private Text nameText;

        [SerializeField]
        private Text descriptionText;

        [SerializeField]
        private Text limitedText;

        [SerializeField]
        private Text bonusText;

        [SerializeField]
        private Text dateText;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var initData = data as InitData;
            if (initData == null)
            {
                return;
            }

            string confirmStr = "要以{0}購買以下內容嗎？";
            string freeStr = "魔晶石{0}個";

            confirmText.text = string.Format(confirmStr, "<color=#" + "B42F00" + ">" + initData.product.getFormattedPrice() + "</color>");

            string finalFreeStr = string.Format(freeStr, initData.product.getCharge());
            // Only when the product grants a positive free amount does the name switch to the
            // two-number format, e.g. charge 100 and free 20 fill {0}=100 and {1}=20; otherwise
            // only the charge is shown.
            if (initData.product.getFree() > 0)
            {
                freeStr = "魔晶石{0}個＋附贈{1}個";
                finalFreeStr = string.Format(freeStr, initData.product.getCharge(), initData.product.getFree());
            }

            nameText.text = finalFreeStr;
            descriptionText.text = initData.product.getDescription();

            base.Show(container, action);
        }

        public class InitData
        {
            public Product product;

            public InitData(Product product)
            {
                this.product = product;
            }
        }
    }
}
