/*
 * Shows a card's quest support skill level after evolution, grouped with digit separators and
 * passed through ViewDefine.ColorText. The color is the caller's default when the level equals the
 * level before evolution, and B42F00 otherwise. Once a value is shown, a separate object is
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Config;

namespace Alice.View.Card
{
	/// <summary>
	/// 進化後クエストサポートスキルレベル値
	/// </summary>
	public class AfterQuestSupportSkillLevelValue : MonoBehaviour
	{
		[SerializeField]
		private Text afterQuestSupportSkillLevelValueText;

		[SerializeField]
		private GameObject questSupportSkillLevelValueText;

		/// <summary>
		/// 進化後クエストサポートスキル値
		/// </summary>
		/// <param name="questSupportSkillLevelValueNum"></param>
		public void SetAfterQuestSupportSkillLevelValueView(int questSupportSkillLevelValueNum, int beforeQuestSupportSkillLevelValueNum,
		                                                    string defaultTextColorHexidecimal = "382F28")
		{
			// A negative level only logs an error, and the label keeps whatever it showed before.
			if (questSupportSkillLevelValueNum < 0) {
				Debug.LogError("値が存在しない", this);
				return;
			}
			// Example: before 3 and after 4 gives B42F00, while 3 and 3 gives the default, which
			// is 382F28 unless the caller passes another.
			string textColor = questSupportSkillLevelValueNum == beforeQuestSupportSkillLevelValueNum ? defaultTextColorHexidecimal :
				                   "B42F00";
			afterQuestSupportSkillLevelValueText.text = ViewDefine.ColorText(questSupportSkillLevelValueNum.ToString("#,0"), textColor);

			// Unassigned in the Inspector is allowed, and then the hide step is skipped.
			if (questSupportSkillLevelValueText != null) {
				questSupportSkillLevelValueText.gameObject.SetActive(false);
			}
		}
	}
}
