/*
 * Writes a skill's maximum level after evolution into one Text, either as a bare grouped number
 * or, through the limit break setter, prefixed with "Lv.". Both setters ignore negative input
 * after logging an error.
 */
using UnityEngine;
using UnityEngine.UI;
using Aries;

namespace Alice.View.Card
{
	/// <summary>
	/// 進化後クエストサポートスキル最大レベル値
	/// </summary>
	public class AfterQuestSupportSkillMaxLevelValue : MonoBehaviour
	{
		[SerializeField]
		private Text afterQuestSupportSkillMaxLevelValueText;

		/// <summary>
		/// 進化後クエストサポートスキル値
		/// </summary>
		/// <param name="afterQuestSupportSkillMaxLevelValueNum"></param>
		public void SetAfterQuestSupportSkillMaxLevelValueView(int afterQuestSupportSkillMaxLevelValueNum)
		{
			if (afterQuestSupportSkillMaxLevelValueNum < 0) {
				Debug.LogError("値が存在しない", this);
				return;
			}
			// Format "#,0" groups thousands, so 1200 shows as 1,200 with the current culture's
			// separator.
			afterQuestSupportSkillMaxLevelValueText.text = afterQuestSupportSkillMaxLevelValueNum.ToString("#,0");
		}

		public void SetLimitBreakAfterQuestSupportSkillMaxLevelValueView(int afterQuestSupportSkillMaxLevelValueNum)
		{
			if (afterQuestSupportSkillMaxLevelValueNum < 0) {
				Debug.LogError("値が存在しない", this);
				return;
			}
			// Example: 10 becomes Lv.10, and no color is applied here.
			afterQuestSupportSkillMaxLevelValueText.text = "Lv." + afterQuestSupportSkillMaxLevelValueNum.ToString("#,0");
		}
	}
}
