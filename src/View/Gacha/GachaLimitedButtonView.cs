/*
 * Extends the ten-times button for a gacha with a draw cap. SetUI computes the remaining draws as
 * the master limit minus the player's total draws, shows the clamped count, and enables or greys
 * out the button, rate and bonus parts. The unclamped value stays in remainingCount.
 * SetUIAfterTransition reads it later and shows the disable overlay at full opacity once no draws
 * are left. SetEnable always makes that overlay transparent, so it becomes visible only through
 * the after-transition call.
 */
using Alice.Config;
using Alice.Model.Gacha;
using Alice.View.Common;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
	public class GachaLimitedButtonView : GachaTenTimesButtonView
	{
		private const string limitedStr = "剩下 {0} 次";

		[SerializeField]
		private Text limitedText;

		[SerializeField]
		private Button limitedButton;

		[SerializeField]
		private ButtonAnimationTrigger limitedButtonAnimationTrigger;

		[SerializeField]
		private GameObject limitedButtonDisableObject;

		[SerializeField]
		private Image backgroundRatePartsDisableImage;

		[SerializeField]
		private Image ratePartsDisableImage;

		[SerializeField]
		private Image bonusPartsDisableImage;

		[SerializeField]
		private CanvasGroup disablePartscanvasGroup;

		public void SetUI(GachaMstModel limitedGachaMstModel, Sprite rateSprite, GachaDataModel limitedGachaDataModel)
		{
			this.SetUI(limitedGachaMstModel, rateSprite);
			this.remainingCount = this.ComputeRemaining(limitedGachaMstModel, limitedGachaDataModel);
			// Example: limitedCount 10 and drawTotalCount 12 give -2; the text shows 0 and the
			// button is disabled.
			this.limitedText.text = string.Format("剩下 {0} 次", Mathf.Clamp(this.remainingCount, 0, limitedGachaMstModel.gachaMstRecord.limitedCount));
			this.SetEnable(this.remainingCount > 0);
		}

		public void SetUIAfterTransition(GachaMstModel limitedGachaMstModel, GachaDataModel limitedGachaDataModel)
		{
			if (this.remainingCount <= 0)
			{
				this.disablePartscanvasGroup.alpha = 1f;
				this.disablePartscanvasGroup.gameObject.SetActive(true);
			}
		}

		private int ComputeRemaining(GachaMstModel limitedGachaMstModel, GachaDataModel limitedGachaDataModel)
		{
			// Values outside 0..limitedCount only log a warning; the raw value is still returned.
			int remaining = limitedGachaMstModel.gachaMstRecord.limitedCount - limitedGachaDataModel.gachaDataRecord.drawTotalCount;
			if (remaining < 0 || remaining > limitedGachaMstModel.gachaMstRecord.limitedCount)
			{
				Debug.LogWarning("残り回数エラー：limitedCount " + limitedGachaMstModel.gachaMstRecord.limitedCount + "  drawTotalCount " + limitedGachaDataModel.gachaDataRecord.drawTotalCount);
			}
			return remaining;
		}

		/// <summary>
		/// Toggles interactable, enabled and the animation trigger together, and tints the rate and
		/// bonus images with the ViewDefine colors when disabled or white when enabled.
		/// </summary>
		private void SetEnable(bool isEnable)
		{
			this.limitedButton.interactable = isEnable;
			this.limitedButton.enabled = isEnable;
			this.limitedButtonAnimationTrigger.enabled = isEnable;
			this.limitedButtonDisableObject.SetActive(!isEnable);
			this.backgroundRatePartsDisableImage.color = ((!isEnable) ? ViewDefine.gachaRateBackgroundDisableColor : Color.white);
			this.ratePartsDisableImage.color = ((!isEnable) ? ViewDefine.gachaRateDisableColor : Color.white);
			this.bonusPartsDisableImage.color = ((!isEnable) ? ViewDefine.gachaRateDisableColor : Color.white);
			this.disablePartscanvasGroup.alpha = 0f;
		}

		public void SetDisable()
		{
			this.limitedButtonDisableObject.SetActive(false);
		}
	}
}
