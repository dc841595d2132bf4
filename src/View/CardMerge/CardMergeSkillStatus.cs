/*
 * Fills the skill section of the card merge screen from a CardModel, and can then overlay a merge
 * preview from a CardPreMergeDataModel. Four skill groups are shown. Protector values go to the
 * quest support widgets, Front values to the gvg widgets, and Auto values to the gvg support
 * widgets. Initialize writes current level, max level, exp gauge and the two art skill names.
 * PreMerge writes max level, a gauge built from preview exp, the after level and the art names. It
 * never writes the current level widgets, so Initialize must run first for those to show the
 * card's own levels.
 */
using Alice.Model.Card;
using Alice.Model.CardMerge;
using Alice.View.Card;
using UnityEngine;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// カード強化スキルステータス表示
	/// </summary>
	public class CardMergeSkillStatus : MonoBehaviour
	{
		#pragma warning disable 649
		// モノガタリスキル
		[Header("モノガタリスキル")]
		[SerializeField] QuestSkillLevelValue questSkillLevelValue;
		/// <summary>
		/// Unlike CardMergeSkillDetailParts, each group here has no after-max-level widget, and all
		/// four gauges share the ExpPercentageGauge type.
		/// </summary>
		[SerializeField] QuestSkillMaxLevelValue questSkillMaxLevelValue;
		[SerializeField] AfterQuestSkillLevelValue afterQuestSkillLevelValue;
		[SerializeField] ExpPercentageGauge questSkillExpGauge;

		// モノガタリ補助スキル
		[Header("モノガタリ補助スキル")]
		[SerializeField] QuestSupportSkillLevelValue questSupportSkillLevelValue;
		[SerializeField] QuestSupportSkillMaxLevelValue questSupportSkillMaxLevelValue;
		[SerializeField] AfterQuestSupportSkillLevelValue afterQuestSupportSkillLevelValue;
		[SerializeField] ExpPercentageGauge questSupportSkillExpGauge;

		// コロシアムスキル
		[Header("コロシアムスキル")]
		[SerializeField] GvgSkillLevelValue gvgSkillLevelValue;
		[SerializeField] GvgSkillMaxLevelValue gvgSkillMaxLevelValue;
		[SerializeField] AfterGvgSkillLevelValue afterGvgSkillLevelValue;
		[SerializeField] ExpPercentageGauge gvgSkillExpGauge;

		// コロシアム補助スキル
		[Header("コロシアム補助スキル")]
		[SerializeField] GvgSupportSkillLevelValue gvgSupportSkillLevelValue;
		[SerializeField] GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue;
		[SerializeField] AfterGvgSupportSkillLevelValue afterGvgSupportSkillLevelValue;
		[SerializeField] ExpPercentageGauge gvgSupportSkillExpGauge;

		// 召喚スキル
		[Header("召喚スキル")]
		[SerializeField] ArtQuestSkillNameValue artQuestSkillNameValue;
		[SerializeField] ArtGvgSkillNameValue artGvgSkillNameValue;
		#pragma warning restore 649

		/// <summary>
		/// ビュー初期化
		/// </summary>
		public void Initialize(CardModel cardModel)
		{
			//モノガタリスキル
			questSkillLevelValue.SetQuestSkillLevelValueView(cardModel.QuestSkillLevel);
			// Current max level comes straight from the model; PreMerge later rewrites this same
			// widget from the same model value.
			questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(cardModel.QuestSkillMaxLevel);
			// The gauge gets the exp percent, whether the skill is already at max level by the
			// model's own check, and a constant true.
			questSkillExpGauge.SetQuestSkillExpPercentGaugeBar(cardModel.QuestSkillExpPercent, cardModel.IsMaxQuestSkillLevel(), true);
			
			//モノガタリ補助スキル
			questSupportSkillLevelValue.SetQuestSupportSkillLevelValueView(cardModel.ProtectorSkillLevel);
			// Protector skill values from the model drive the widgets labelled as the quest
			// support skill.
			questSupportSkillMaxLevelValue.SetQuestSupportSkillMaxLevelValueView(cardModel.ProtectorSkillMaxLevel);
			// The quest support gauge uses the same gauge method as every other group, with
			// IsMaxProtectorSkillLevel as the full flag.
			questSupportSkillExpGauge.SetQuestSkillExpPercentGaugeBar(cardModel.ProtectorSkillExpPercent, cardModel.IsMaxProtectorSkillLevel(), true);

			// コロシアムスキル
			gvgSkillLevelValue.SetGvgSkillLevelValueView(cardModel.FrontSkillLevel);
			// Front skill values from the model drive the gvg skill widgets.
			gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(cardModel.FrontSkillMaxLevel);
			gvgSkillExpGauge.SetQuestSkillExpPercentGaugeBar(cardModel.FrontSkillExpPercent, cardModel.IsMaxFrontSkillLevel(), true);
			
			// コロシアム補助スキル
			gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView(cardModel.AutoSkillLevel);
			// Auto skill values from the model drive the gvg support skill widgets.
			gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(cardModel.AutoSkillMaxLevel);
			gvgSupportSkillExpGauge.SetQuestSkillExpPercentGaugeBar(cardModel.AutoSkillExpPercent, cardModel.IsMaxAutoSkillLevel(), true);
			
			// 召喚スキル
			artQuestSkillNameValue.SetArtQuestSkillNameValueView(cardModel.QuestArtName);
			// Art skill names are set from the card in both Initialize and PreMerge; preview data
			// never changes them.
			artGvgSkillNameValue.SetArtGvgSkillNameValueView(cardModel.GvGArtName);
		}
		
		/// <summary>
		/// 合成後表示
		/// </summary>
		public void PreMerge(CardPreMergeDataModel cardPreMergeDataModel, CardModel cardModel)
		{
			//モノガタリスキル
			questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(cardModel.QuestSkillMaxLevel);
			// The full flag is computed by comparing the preview level with the card's current
			// max; for example, preview level 10 against max 10 gives true, and preview level 9
			// gives false.
			questSkillExpGauge.SetQuestSkillExpPercentGaugeBar(cardPreMergeDataModel.QuestSkillExpPercent, (cardPreMergeDataModel.QuestSkillLevel == cardModel.QuestSkillMaxLevel),true);
			// The preview level goes first and the current level second, with the colour string
			// used by every after-level widget in these views.
			afterQuestSkillLevelValue.SetAfterQuestSkillLevelValueView(cardPreMergeDataModel.QuestSkillLevel, cardModel.QuestSkillLevel, "382F28");
			
			//モノガタリ補助スキル
			questSupportSkillMaxLevelValue.SetQuestSupportSkillMaxLevelValueView(cardModel.ProtectorSkillMaxLevel);
			// Protector preview values use the same level-equals-max rule for the full flag.
			questSupportSkillExpGauge.SetQuestSkillExpPercentGaugeBar(cardPreMergeDataModel.ProtectorSkillExpPercent, (cardPreMergeDataModel.ProtectorSkillLevel == cardModel.ProtectorSkillMaxLevel),true);
			// The current protector level is passed as the comparison value, next to the preview
			// level.
			afterQuestSupportSkillLevelValue.SetAfterQuestSupportSkillLevelValueView(cardPreMergeDataModel.ProtectorSkillLevel, cardModel.ProtectorSkillLevel, "382F28");

			// コロシアムスキル
			gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(cardModel.FrontSkillMaxLevel);
			// The Front preview gauge is checked against the card's current Front max.
			gvgSkillExpGauge.SetQuestSkillExpPercentGaugeBar(cardPreMergeDataModel.FrontSkillExpPercent, (cardPreMergeDataModel.FrontSkillLevel == cardModel.FrontSkillMaxLevel),true);
			// The after-level call for the gvg skill uses the same argument order: preview first,
			// then current.
			afterGvgSkillLevelValue.SetAfterGvgSkillLevelValueView(cardPreMergeDataModel.FrontSkillLevel, cardModel.FrontSkillLevel, "382F28");
			
			//コロシアム補助スキル
			gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(cardModel.AutoSkillMaxLevel);
			// The Auto preview gauge applies the same full-flag rule against AutoSkillMaxLevel.
			gvgSupportSkillExpGauge.SetQuestSkillExpPercentGaugeBar(cardPreMergeDataModel.AutoSkillExpPercent, (cardPreMergeDataModel.AutoSkillLevel == cardModel.AutoSkillMaxLevel),true);
			// This is the last after-level call; the current level widgets for all four groups
			// keep the values written by Initialize.
			afterGvgSupportSkillLevelValue.SetAfterGvgSupportSkillLevelValueView(cardPreMergeDataModel.AutoSkillLevel, cardModel.AutoSkillLevel, "382F28");
			
			//召喚スキル
			artQuestSkillNameValue.SetArtQuestSkillNameValueView(cardModel.QuestArtName);
			// The names come from cardModel, not from the preview model.
			artGvgSkillNameValue.SetArtGvgSkillNameValueView(cardModel.GvGArtName);
		}
	}
}
