using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// クエスト結果のLv up結果表示関連
	/// </summary>
	public class QuestSupportSkillResultValue : MonoBehaviour
	{
		/// <summary>
		/// クエスト結果のLv up結果表示テキスト
		/// </summary>
		[SerializeField]
		private Text questSupportSkillResultValueText;

		/// <summary>
		/// クエスト結果表示のLv up 時結果表示のビルド用処理
		/// </summary>
		/// <param name="isEvolution">進化したかどうか</param>
		public void SetQuestSupportSkillResultValueView(bool isEvolution)
		{
			// Only the evolved case shows text, in rich-text colour; otherwise the label is
			// cleared.
			if (isEvolution) {
				// 进化
				this.questSupportSkillResultValueText.text = "<color=#B42F00>進化</color>";
			} else {
				// Clearing the label stops text left over from an earlier result from staying
				// visible.
				this.questSupportSkillResultValueText.text = string.Empty;
			}
		}
	}
}
