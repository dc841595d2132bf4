/*
 * Fills the pickup panel from a card master model, a skill name and two sprites. It also stores
 * the card master id so that it can be read through CardMstId.
 */
using Alice.Model.Card;
using Alice.Model.MedalTrade;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MedalTrade
{
	/// <summary>
	/// 勲章交換のピックアップ：カード名・注目スキル・必要勲章数を表示し、詳細ボタンにカードIDを渡す
	/// </summary>
	public class MedalTradePickupView : MonoBehaviour
	{
		[SerializeField] Text cardNameText = null;
		[SerializeField] Text pickupSkillNameText = null;
		[SerializeField] Image pickupSkillImage = null;
		[SerializeField] Image medalImage = null;
		[SerializeField] Text medalNumText = null;

		int cardMstId;

		/// <summary>
		/// ピックアップ対象のカードマスターID
		/// </summary>
		public int CardMstId { get { return cardMstId; } }

		public void SetUI(CardMstModel cardMstModel, string pickupSkillName, MedalTradeMstModel medalTradeMstModel, Sprite pickupSkillSprite, Sprite medalImageSprite)
		{
			// Kept for CardMstId; it changes only when SetUI is called.
			cardMstId = cardMstModel.CardMstId;
			cardNameText.text = cardMstModel.Name;
			pickupSkillNameText.text = pickupSkillName;
			// The two images and the medal count are optional; the name Texts are written without
			// a null check.
			if (pickupSkillImage != null)
			{
				pickupSkillImage.sprite = pickupSkillSprite;
			}
			if (medalImage != null)
			{
				medalImage.sprite = medalImageSprite;
			}
			if (medalNumText != null)
			{
				// With no trade model the medal count is blanked; otherwise the required medals
				// are shown with group separators, for example 1500 as "1,500".
				medalNumText.text = medalTradeMstModel == null ? string.Empty : medalTradeMstModel.medalTradeMstRecord.medalNum.ToString("#,0");
			}
		}
	}
}
