/*
 * Puts the skill name after evolution into a Text label, refusing null or empty names.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// 進化後クエストサポートスキル名前値
	/// </summary>
	public class AfterQuestSupportSkillNameValue : MonoBehaviour
	{
		[SerializeField]
		private Text questSupportSkillNameValueText;

		/// <summary>
		/// 進化後クエストサポートスキル値
		/// </summary>
		/// <param name="questSupportSkillNameValueString"></param>
		public void SetAfterQuestSupportSkillNameValueView(string questSupportSkillNameValueString)
		{
			// A missing name logs an error and leaves the previous name on screen rather than
			// blanking it.
			if (string.IsNullOrEmpty(questSupportSkillNameValueString)) {
				Debug.LogError("値が存在しない", this);
				return;
			}
			questSupportSkillNameValueText.text = questSupportSkillNameValueString;
		}
	}
}
