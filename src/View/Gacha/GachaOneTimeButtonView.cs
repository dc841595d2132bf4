/*
 * Holds the single-draw button's master model and shows its price with thousands separators; SetUI
 * resets remainingCount to -1 so the button reports no draw limit.
 */
using Alice.Model.Gacha;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
	public class GachaOneTimeButtonView : MonoBehaviour
	{
		[SerializeField]
		protected Text priceText;

		protected int remainingCount;

		private GachaMstModel gachaMstModel;

		public int RemainingCount
		{
			get
			{
				return this.remainingCount;
			}
		}

		public GachaMstModel GachaMstModel
		{
			get
			{
				return this.gachaMstModel;
			}
		}

		public void SetUI(GachaMstModel gachaMstModel)
		{
			this.gachaMstModel = gachaMstModel;
			this.priceText.text = gachaMstModel.gachaMstRecord.price.ToString("#,0");
			this.remainingCount = -1;
		}
	}
}
