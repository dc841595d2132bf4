/*
 * Holds Inspector references to the level, max level, after-merge level, after-merge max level and
 * exp gauge objects for four skill groups: quest, quest support, gvg and gvg support. Initialize
 * has an empty body, so this class writes nothing to these objects itself. Any values they show
 * come from other code.
 */
using Alice.View.Card;
using UnityEngine;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// スキル詳細表示の各パーツ表示
	/// </summary>
	public class CardMergeSkillDetailParts : MonoBehaviour
	{
#pragma warning disable 649
		// モノガタリスキル
		[Header("モノガタリスキル")]
		[SerializeField] QuestSkillLevelValue questSkillLevelValue;
		[SerializeField] QuestSkillMaxLevelValue questSkillMaxLevelValue;
		[SerializeField] AfterQuestSkillLevelValue afterQuestSkillLevelValue;
		[SerializeField] AfterQuestSkillMaxLevelValue afterQuestSkillMaxLevelValue;
		/// <summary>
		/// The quest gauge is typed ExpPercentageGauge, while each of the other three groups uses
		/// its own gauge type.
		/// </summary>
		[SerializeField] ExpPercentageGauge questSkillExpGauge;

		// モノガタリ補助スキル
		[Header("モノガタリ補助スキル")]
		[SerializeField] QuestSupportSkillLevelValue questSupportSkillLevelValue;
		[SerializeField] QuestSupportSkillMaxLevelValue questSupportSkillMaxLevelValue;
		[SerializeField] AfterQuestSupportSkillLevelValue afterQuestSupportSkillLevelValue;
		[SerializeField] AfterQuestSupportSkillMaxLevelValue afterQuestSupportSkillMaxLevelValue;
		[SerializeField] QuestSupportSkillExpGauge questSupportSkillExpGauge;

		// コロシアムスキル
		[Header("コロシアムスキル")]
		[SerializeField] GvgSkillLevelValue gvgSkillLevelValue;
		[SerializeField] GvgSkillMaxLevelValue gvgSkillMaxLevelValue;
		[SerializeField] AfterGvgSkillLevelValue afterGvgSkillLevelValue;
		[SerializeField] AfterGvgSkillMaxLevelValue afterGvgSkillMaxLevelValue;
		[SerializeField] GvgSkillExpGauge gvgSkillExpGauge;

		// コロシアム補助スキル
		[Header("コロシアム補助スキル")]
		[SerializeField] GvgSupportSkillLevelValue gvgSupportSkillLevelValue;
		[SerializeField] GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue;
		[SerializeField] AfterGvgSupportSkillLevelValue afterGvgSupportSkillLevelValue;
		[SerializeField] AfterGvgSupportSkillMaxLevelValue afterGvgSupportSkillMaxLevelValue;
		/// <summary>
		/// There is one field of each of the five kinds per group, in the same order in all four
		/// groups.
		/// </summary>
		[SerializeField] GvgSupportSkillExpGauge gvgSupportSkillExpGauge;
#pragma warning restore 649

		/// <summary>
		/// ビュー初期化
		/// </summary>
		public void Initialize()
		{
		}
	}
}
