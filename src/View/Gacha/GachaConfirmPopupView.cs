/*
 * Fills a purchase confirmation popup from an InitialData payload. The payload carries the gacha
 * master's price and repeat count, the player's crystal amount, a remaining-draw count and an
 * optional medal info string. Show builds rich text with the price wrapped in a color tag and
 * works out the balance after paying. It enables the OK button only when that balance is zero or
 * more, then lays out the remaining-count line and medal block before calling the base DoShow. A
 * remainingCount of -1 or lower marks a draw with no limit.
 */
using Alice.Model.Gacha;
using Alice.View.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
	public class GachaConfirmPopupView : PopupView
	{
		private const string confirmTextStr1 = "要消費";

		private const string confirmTextStr2 = "{0}個魔晶石";

		private const string confirmTextStr3 = "進行{0}{1}次轉蛋嗎？";

		private const string confirmTextStr4 = "進行{0}{1}次轉蛋嗎？";

		private const string remainingTextStr1 = "剩下次數：";

		private const string remainingTextStr2 = "次";

		private const float medalInfoPartsSSGachaYPos = -255f;

		private const float medalInfoPartsYPos = -85f;

		[SerializeField]
		private Text confirmText;

		[SerializeField]
		private Text crystalAmountBefore;

		[SerializeField]
		private Text crystalAmountAfter;

		[SerializeField]
		private CommonButtonView okButton;

		[SerializeField]
		private Text remainingText;

		[SerializeField]
		private GameObject bonusItemObject;

		[SerializeField]
		private Text medalInfoText;

		/// <summary>
		/// Kept after Show so other code can read the payload back through InitData.
		/// </summary>
		private GachaConfirmPopupView.InitialData initData;

		public GachaConfirmPopupView.InitialData InitData
		{
			get
			{
				return this.initData;
			}
		}

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			if (data == null)
			{
				return;
			}
			this.initData = (data as GachaConfirmPopupView.InitialData);
			// Zero counts as limited, so a remaining count of 0 still shows the remaining line.
			bool isLimitedDraw = this.initData.remainingCount > -1;
			string text = "要消費";
			text = text + string.Format("<color=#{0}>", "B42F00") + string.Format("{0}個魔晶石", this.initData.gachaMstModel.gachaMstRecord.price) + "</color>";
			// Both format strings are identical, so isLimitedDraw does not change this text; {0} breaks the
			// line before the repeat count.
			text += string.Format((!isLimitedDraw) ? "進行{0}{1}次轉蛋嗎？" : "進行{0}{1}次轉蛋嗎？", Environment.NewLine, this.initData.gachaMstModel.gachaMstRecord.repeatCount);
			this.confirmText.text = text;
			// Example: crystalAmount 3000 and price 2500 give 500 and an enabled button; price
			// 3500 gives -1000, a disabled button and "-1,000" as the after amount.
			int crystalAmountAfterDraw = this.initData.crystalAmount - this.initData.gachaMstModel.gachaMstRecord.price;
			if (crystalAmountAfterDraw >= 0)
			{
				this.okButton.SetEnable();
			}
			else
			{
				this.okButton.SetDisable();
			}
			this.SetRemaingText(isLimitedDraw);
			// "#,0" groups thousands, so 12345 is shown as "12,345".
			this.crystalAmountBefore.text = this.initData.crystalAmount.ToString("#,0");
			this.crystalAmountAfter.text = crystalAmountAfterDraw.ToString("#,0");
			// The medal block's parent is hidden when the medal string is null or empty.
			this.medalInfoText.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(this.initData.medalInfoStr));
			this.medalInfoText.text = this.initData.medalInfoStr;
			base.DoShow(container, action);
		}

		/// <summary>
		/// Shows the remaining count only for a limited draw and always hides the bonus item. It
		/// places the medal block at y -255 below the remaining line, or at y -85 without it.
		/// Because localPosition passes through a Vector2, the block's z is written back as 0.
		/// </summary>
		private void SetRemaingText(bool isSSGacha)
		{
			this.remainingText.gameObject.SetActive(isSSGacha);
			this.bonusItemObject.SetActive(false);
			Vector2 localPosition = this.medalInfoText.transform.parent.transform.localPosition;
			if (isSSGacha)
			{
				string text = "剩下次數：";
				text += string.Format("<color=#{0}>", "B42F00") + this.initData.remainingCount + "</color>";
				text += "次";
				this.remainingText.text = text;
				localPosition.y = medalInfoPartsSSGachaYPos;
			}
			else
			{
				localPosition.y = medalInfoPartsYPos;
			}
			this.medalInfoText.transform.parent.transform.localPosition = localPosition;
		}

		/// <summary>
		/// Plain data carrier passed as the generic data to Show.
		/// </summary>
		public class InitialData
		{
			public GachaMstModel gachaMstModel;

			public int crystalAmount;

			public int remainingCount;

			public string medalInfoStr;

			public InitialData(GachaMstModel gachaMstModel, int crystalAmount, int remainingCount, string medalInfoStr)
			{
				this.gachaMstModel = gachaMstModel;
				this.remainingCount = remainingCount;
				this.crystalAmount = crystalAmount;
				this.medalInfoStr = medalInfoStr;
			}
		}
	}
}
