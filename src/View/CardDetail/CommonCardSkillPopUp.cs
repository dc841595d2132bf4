/*
 * Fills a card's skill popup from the CardModel carried in InitialData, then shows it through the
 * base DoShow. Show handles four sections in a fixed order: quest skill, colosseum skill,
 * colosseum support skill and quest support skill. Each section is filled through its own value
 * components when the model reports that skill, and is hidden otherwise. Within a filled section,
 * CardDataId chooses between a max-level label and an experience gauge. Three line images are
 * hidden along with their sections.
 */
using System;
using Alice.View.Card;
using Alice.View.Common;
using UnityEngine;
using Alice.Model.Card;
using Alice.View.CardDetail;

namespace Alice.View.CardDetail
{
	// 各スキルポップアップ用コンテンツ
	public class CommonCardSkillPopUp : PopupView 
	{
		#region ソース通し番号: 001
		/// <summary>
		/// Hidden together with the colosseum skill section when the card has no front skill.
		/// </summary>
		[SerializeField] private GameObject line001Image;
		/// <summary>
		/// Hidden together with the colosseum support section when the card has no auto skill.
		/// </summary>
		[SerializeField] private GameObject line002Image;
		/// <summary>
		/// Both protector branches hide this image, so it is inactive after every Show call.
		/// </summary>
		[SerializeField] private GameObject line003Image;
		[Header ("モノガタリスキル")]
		[SerializeField] private GameObject questSkillParts;
		[SerializeField] private QuestSkillNameValue questSkillNameValue;
		[SerializeField] private QuestSkillSpValue questSkillSpValue;
		[SerializeField] private QuestSkillAttackRangeValue questSkillAttackRangeValue;
		[SerializeField] private QuestSkillLevelValue questSkillLevelValue;
		[SerializeField] private QuestSkillMaxLevelValue questSkillMaxLevelValue;
		[SerializeField] private ExpSliderGauge questSkillGaugeSlider;
		[SerializeField] private QuestSkillDetailValue questSkillDetailValue;
		[SerializeField] private GameObject questSkillMaxLevelTextObj;

		[SerializeField] [Header ("コロシアムスキル")] private GameObject gvgSkillParts;
		[SerializeField] private GvgSkillNameValue gvgSkillNameValue;
		[SerializeField] private GvgSkillSpValue gvgSkillSpValue;
		[SerializeField] private GvgSkillAttackRangeValue gvgSkillAttackRangeValue;
		[SerializeField] private GvgSkillLevelValue gvgSkillLevelValue;
		[SerializeField] private GvgSkillMaxLevelValue gvgSkillMaxLevelValue;
		[SerializeField] private ExpSliderGauge gvgSkillGaugeSlider;
		[SerializeField] private GvgSkillDetailValue gvgSkillDetailValue;
		[SerializeField] private GameObject gvgSkillMaxLevelTextObj;

		[SerializeField] [Header ("コロシアム補助スキル")] private GameObject gvgSupportSkillParts;
		[SerializeField] private GvgSupportSkillNameValue gvgSupportSkillNameValue;
		[SerializeField] private GvgSupportSkillLevelValue gvgSupportSkillLevelValue;
		[SerializeField] private GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue;
		[SerializeField] private ExpSliderGauge gvgSupportSkillGaugeSlider;
		[SerializeField] private GvgSupportSkillDetailValue gvgSupportSkillDetailValue;
		[SerializeField] private GameObject gvgSupportSkillMaxLevelTextObj;

		[SerializeField] [Header ("モノガタリ補助スキル")] private GameObject questSupportSkillParts;
		/// <summary>
		/// The quest support section reuses the quest skill value component types, with the same
		/// setter methods.
		/// </summary>
		[SerializeField] private QuestSkillNameValue questSupportSkillNameValue;
		[SerializeField] private QuestSkillLevelValue questSupportSkillLevelValue;
		[SerializeField] private QuestSkillMaxLevelValue questSupportSkillMaxLevelValue;
		[SerializeField] private ExpSliderGauge questSupportSkillGaugeSlider;
		[SerializeField] private QuestSkillDetailValue questSupportSkillDetailValue;
		[SerializeField] private GameObject questSupportSkillMaxLevelTextObj;

        /// <summary>
        /// Holds the card from the last Show call; within this class it is read only inside Show.
        /// </summary>
        private CardModel cardModel;

		// Popup 初期化
		public override void Show<T> (Transform container, T data, Action action = null)
		{
			// A null payload returns before DoShow, so the popup is not shown.
			if (data == null) 
			{
				return;
			}

			// Any payload that is not InitialData becomes null here, and the following line then
			// throws.
			InitialData initalData = data as InitialData;

			cardModel = initalData.cardModel;

			// モノガタリスキル
			if (cardModel.HasQuestSkill) 
			{
				questSkillNameValue.SetQuestSkillNameValueView (cardModel.QuestSkillName);
				questSkillSpValue.SetQuestSkillSpValueView (cardModel.QuestSkillSp);
				questSkillAttackRangeValue.SetQuestSkillAttackRangeValueView (cardModel.QuestSkillTypeLabel);
				questSkillLevelValue.SetQuestSkillLevelValueView (cardModel.QuestSkillLevel);
				questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView (cardModel.QuestSkillMaxLevel);
				// The gauge value is set even when the next lines hide the gauge.
				questSkillGaugeSlider.SetExpValue (cardModel.QuestSkillExpPercent);
				questSkillDetailValue.SetQuestSkillDetailValueView (cardModel.QuestSkillDescription);
				// CardDataId 0 shows the max-level text and hides the gauge. An id of 5 hides the
				// text and shows the gauge. A negative id hides both. The same rule is repeated in
				// every section.
				questSkillMaxLevelTextObj.SetActive (cardModel.CardDataId == 0);
				questSkillGaugeSlider.gameObject.SetActive (cardModel.CardDataId > 0);
			} 
			else 
			{
				// Sections are only ever deactivated here, so their visible state for cards that
				// have the skill comes from the prefab.
				questSkillParts.SetActive (false);
			}

			// コロシアムスキル
			if (cardModel.HasFrontSkill) 
			{
				gvgSkillNameValue.SetGvgSkillNameValueView (cardModel.FrontSkillName);
				gvgSkillSpValue.SetGvgSkillSpValueView (cardModel.FrontSkillSp);
				gvgSkillAttackRangeValue.SetGvgSkillAttackRangeValueView (cardModel.FrontSkillTypeLabel);
				gvgSkillLevelValue.SetGvgSkillLevelValueView (cardModel.FrontSkillLevel);
				gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView (cardModel.FrontSkillMaxLevel);
				gvgSkillGaugeSlider.SetExpValue (cardModel.FrontSkillExpPercent);
				gvgSkillDetailValue.SetGvgSkillDetailValueView (cardModel.FrontSkillDescription);
				gvgSkillMaxLevelTextObj.SetActive (cardModel.CardDataId == 0);
				gvgSkillGaugeSlider.gameObject.SetActive (cardModel.CardDataId > 0);
			} 
			else 
			{
				gvgSkillParts.SetActive (false);
				// line001Image is hidden only when the front skill is missing.
				line001Image.SetActive (false);
			}

			// コロシアム補助スキル
			if (cardModel.HasAutoSkill) 
			{
				gvgSupportSkillNameValue.SetGvgSupportSkillNameValueView (cardModel.AutoSkillName);
				gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView (cardModel.AutoSkillLevel);
				gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView (cardModel.AutoSkillMaxLevel);
				gvgSupportSkillGaugeSlider.SetExpValue(cardModel.AutoSkillExpPercent);
				gvgSupportSkillDetailValue.SetGvgSupportSkillDetailValueView (cardModel.AutoSkillDescription);
				gvgSupportSkillMaxLevelTextObj.SetActive (cardModel.CardDataId == 0);
				gvgSupportSkillGaugeSlider.gameObject.SetActive (cardModel.CardDataId > 0);
			} 
			else 
			{
				gvgSupportSkillParts.SetActive (false);
				// line002Image is hidden only when the auto skill is missing.
				line002Image.SetActive (false);
			}

			// モノガタリ補助スキル
            if (cardModel.HasProtectorSkill)
			{
				// The protector section has no SP or attack range fields, so only name, levels,
				// gauge and description are set.
				questSupportSkillNameValue.SetQuestSkillNameValueView (cardModel.ProtectorSkillName);
				questSupportSkillLevelValue.SetQuestSkillLevelValueView (cardModel.ProtectorSkillLevel);
				questSupportSkillMaxLevelValue.SetQuestSkillMaxLevelValueView (cardModel.ProtectorSkillMaxLevel);
				questSupportSkillGaugeSlider.SetExpValue (cardModel.ProtectorSkillExpPercent);
				questSupportSkillDetailValue.SetQuestSkillDetailValueView (cardModel.ProtectorSkillDescription);
				questSupportSkillMaxLevelTextObj.SetActive (cardModel.CardDataId == 0);
				questSupportSkillGaugeSlider.gameObject.SetActive (cardModel.CardDataId > 0);
                // line003Image is hidden whether or not the card has a protector skill.
                line003Image.SetActive(false);
			} 
			else 
			{
				questSupportSkillParts.SetActive (false);
                line003Image.SetActive(false);

			}

			// DoShow runs last, after all four sections are settled.
			base.DoShow (container, action);
		}
		#endregion

		#region InitialData
		/// <summary>
		/// Show requires this payload type, and only cardModel is read from it.
		/// </summary>
		public class InitialData 
		{
			public CardModel cardModel;
		}
		#endregion
	}
}
