/*
 * Purchase confirmation popup. Show expects an InitData holding one shop item. It writes the
 * item's formatted price into the question text and fills the name and description before showing
 * the popup. Data that is null or not InitData leaves the popup hidden.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace SELVARIA.Controller
{
	public class AGShopConfirmPopup : PopupView
	{
		[SerializeField]
		private Text confirmText = null;

		[SerializeField]
		private Text nameText = null;

		[SerializeField]
		private Text descriptionText = null;

		[SerializeField]
		private Text limitedText = null;

		[SerializeField]
		private Text bonusText = null;

		[SerializeField]
		private Text dateText = null;

		public class InitData
		{
			public AG.Net.AGShopItemInfo product = null;
			public InitData(AG.Net.AGShopItemInfo product)
			{
				this.product = product;
			}
		}

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			InitData values = data as InitData;
			if (values == null) {
				return;
			}
			string confirmPattern = "是否消費{0}購買以下商品？";
			// The price sits inside a rich-text color tag, so the Text component needs rich text
			// enabled to render it colored rather than showing the tags.
			confirmText.text = string.Format(confirmPattern, "<color=#B42F00>"+values.product.getFormattedPrice()+"</color>");

			string name = values.product.name;
			nameText.text = name;
			descriptionText.text = values.product.description;
			base.Show (container, action);
		}


	}
}
