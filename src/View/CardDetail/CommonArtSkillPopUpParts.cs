/** 
 * アーツステータス作成用PopUp
 */
using System;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.CardDetail
{
	// 各スキルポップアップ用コンテンツ
	public class CommonArtSkillPopUpParts : PopupView 
	{
		#region ソース通し番号: 001
		/// <summary>
		/// Hidden only together with the colosseum section when the card has no colosseum art; the
		/// quest branch never changes it.
		/// </summary>
		[SerializeField] private GameObject line001Image;
		[Header ("モノガタリスキル")]
		[SerializeField] private GameObject questSkillParts;
		[SerializeField] private Text questSkillNameValueText;
		[SerializeField] private Text questSkillSpValueText;
		/// <summary>
		/// Each minutes value and its heading are shown only when the time has at least one whole
		/// minute, while the seconds text is set on every filled call.
		/// </summary>
		[SerializeField] private Text questSkillLeadTimeMinutesValueText;
		[SerializeField] private Text questSkillLeadTimeMinutesHeadingText;
		[SerializeField] private Text questSkillLeadTimeSecondsValueText;
		[SerializeField] private Text questSkillDurationTimeMinutesValueText;
		[SerializeField] private Text questSkillDurationTimeMinutesHeadingText;
		[SerializeField] private Text questSkillDurationTimeSecondsValueText;
		[SerializeField] private Text questSkillDetailValueText;
		[SerializeField] [Header ("コロシアムスキル")] private GameObject gvgSkillParts;
		[SerializeField] private Text gvgSkillNameValueText;
		[SerializeField] private Text gvgSkillSpValueText;
		[SerializeField] private Text gvgSkillLeadTimeMinutesValueText;
		[SerializeField] private Text gvgSkillLeadTimeMinutesHeadingText;
		[SerializeField] private Text gvgSkillLeadTimeSecondsValueText;
		[SerializeField] private Text gvgSkillDurationTimeMinutesValueText;
		[SerializeField] private Text gvgSkillDurationTimeMinutesHeadingText;
		[SerializeField] private Text gvgSkillDurationTimeSecondsValueText;
		[SerializeField] private Text gvgSkillDetailValueText;

		/// <summary>
		/// Holds the card from the last Show call; within this class it is read only inside Show.
		/// </summary>
		private CardModel cardModel;

		// Popup 初期化
		public override void Show<T> (Transform container, T data, Action action = null)
		{
			// A null payload returns before DoShow, so nothing is filled and the popup is not
			// shown.
			if (data == null) 
			{
				return;
			}

			// The as-cast gives null for any payload that is not InitialData, and the next line
			// then throws a NullReferenceException.
			InitialData initalData = data as InitialData;

			cardModel = initalData.cardModel;

			// モノガタリスキル
			if (cardModel.HasQuestArt) 
			{
				questSkillNameValueText.text = cardModel.QuestArtName;
				questSkillSpValueText.text 	 = cardModel.QuestArtSp.ToString ();

				// Only the minute and second components of the TimeSpan are shown. For example, 75
				// seconds shows "1" with the minute heading and "15". 45 seconds hides the minute
				// pair and shows "45". 3661 seconds shows 1 minute and 1 second, because the hour
				// is not displayed.
				TimeSpan leadTime = TimeSpan.FromSeconds (cardModel.QuestArtLeadTime);
				if(0 < leadTime.Minutes)
				{
					// With zero minutes the text keeps whatever it held before, but the next two
					// lines hide it.
					questSkillLeadTimeMinutesValueText.text = leadTime.Minutes.ToString();
				}
				questSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < leadTime.Minutes);
				questSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < leadTime.Minutes);
				questSkillLeadTimeSecondsValueText.text = leadTime.Seconds.ToString ();

				// Duration uses the same minute and second split as the lead time above.
				TimeSpan duration = TimeSpan.FromSeconds (cardModel.QuestArtDuration);
				if(0 < duration.Minutes)
				{
					questSkillDurationTimeMinutesValueText.text = duration.Minutes.ToString();
				}
				questSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < duration.Minutes);
				questSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < duration.Minutes);
				questSkillDurationTimeSecondsValueText.text = duration.Seconds.ToString();

				questSkillDetailValueText.text = cardModel.QuestArtDescription;

				// Logs the raw second values each time a card with a quest art is shown.
				Debug.Log("cardModel.QuestArtLeadTime:" + cardModel.QuestArtLeadTime + ", cardModel.QuestArtDuration:" + cardModel.QuestArtDuration);

			} 
			else 
			{
				// This method only deactivates sections and never sets one active again, so the
				// prefab's initial state decides visibility for cards that have the art.
				questSkillParts.SetActive(false);
			}

			// コロシアムスキル
			if (cardModel.HasGvgArt) 
			{
				gvgSkillNameValueText.text = cardModel.GvGArtName;
				gvgSkillSpValueText.text   = cardModel.GvGArtSp.ToString();

				// Same minute and second split as the quest art, applied to the colosseum values.
				TimeSpan leadTime = TimeSpan.FromSeconds (cardModel.GvGArtLeadTime);
				if(0 < leadTime.Minutes)
				{
					gvgSkillLeadTimeMinutesValueText.text = leadTime.Minutes.ToString();
				}
				gvgSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < leadTime.Minutes);
				gvgSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < leadTime.Minutes);
				gvgSkillLeadTimeSecondsValueText.text = leadTime.Seconds.ToString ();

				TimeSpan duration = TimeSpan.FromSeconds (cardModel.GvGArtDuration);
				if(0 < duration.Minutes)
				{
					gvgSkillDurationTimeMinutesValueText.text = duration.Minutes.ToString();
				}
				gvgSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < duration.Minutes);
				gvgSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < duration.Minutes);
				gvgSkillDurationTimeSecondsValueText.text = duration.Seconds.ToString();

				gvgSkillDetailValueText.text = cardModel.GvGArtDescription;

				Debug.Log("cardModel.GvGArtLeadTime:" + cardModel.GvGArtLeadTime + ", cardModel.GvGArtDuration:" + cardModel.GvGArtDuration);
			} 
			else 
			{
				// With no colosseum art, the section and line001Image are hidden together.
				gvgSkillParts.SetActive(false);
				line001Image.SetActive (false);
			}

			// DoShow runs only after both sections are filled or hidden.
			base.DoShow (container, action);
		}
		#endregion

		#region InitialData
		/// <summary>
		/// Show expects this payload type, and only cardModel is read from it.
		/// </summary>
		public class InitialData 
		{
			public CardModel cardModel;
		}
		#endregion
	}
}
