/*
 * Sets a result label to the word 進化 wrapped in a B42F00 color tag when isEvolution is true, and
 * to an empty string otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	public class ArtQuestSkillResultValue : MonoBehaviour
	{
		[SerializeField]
		private Text artQuestSkillResultValueText;

		/// <summary>
		/// QuestスキルResultを切り替える
		/// </summary>
		public void SetArtQuestSkillResultValueView(bool isEvolution)
		{
			if (isEvolution) {
				artQuestSkillResultValueText.text = "<color=#B42F00>進化</color>";
			} else {
				artQuestSkillResultValueText.text = string.Empty;
			}
		}
	}
}
