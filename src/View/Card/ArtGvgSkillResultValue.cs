/*
 * Marks a skill as evolved by showing 進化 inside a B42F00 color tag, or clears the label when it is
 * not evolved.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	public class ArtGvgSkillResultValue : MonoBehaviour
	{
		[SerializeField]
		private Text artGvgSkillResultValueText;

		/// <summary>
		/// GvgスキルResultを切り替える
		/// </summary>
		public void SetArtGvgSkillResultValueView(bool isEvolution)
		{
			if (isEvolution) {
				artGvgSkillResultValueText.text = "<color=#B42F00>進化</color>";
			} else {
				artGvgSkillResultValueText.text = string.Empty;
			}
		}
	}
}
