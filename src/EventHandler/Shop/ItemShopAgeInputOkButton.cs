/*
 * Hands the raw text of the year, month and date fields to the shop handler as unparsed strings,
 * together with the configured popup. Validation and parsing of those strings are left to the
 * handler.
 */
using Alice.View.Common;
using Alice.EventHandler.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.EventHandler.Shop
{
	public class ItemShopAgeInputOkButton : BaseButton<IItemShopCrystalEventHandler>
	{
        [SerializeField]
        private Text year = null;

        [SerializeField]
        private Text month = null;

        [SerializeField]
        private Text date = null;

        [SerializeField]
        private PopupView popupView = null;

        public override void Execute(IItemShopCrystalEventHandler controller)
        {
            // The text is read at the moment Execute runs, so the handler sees whatever the fields
            // show then.
            controller.OnBirthdayInputOk(year.text, month.text, date.text, popupView);
        }
    }
}
