/*
 * Writes a skill name into its Text label unchanged. There is no null or empty check before the
 * assignment.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// ArtQUESTスキル名前値
	/// </summary>
	public class ArtQuestSkillNameValue : MonoBehaviour
	{
		[SerializeField]
		private Text artQuestSkillNameValueText;

		/// <summary>
		/// ArtQUESTスキル名前値
		/// </summary>
		/// <param name="artQuestSkillNameValueString"></param>
		public void SetArtQuestSkillNameValueView(string artQuestSkillNameValueString)
		{
			artQuestSkillNameValueText.text = artQuestSkillNameValueString;
		}
	}
}
