/*
 * Writes a support skill's level into one Text, either as a plain number or, from the second
 * method, wrapped in a rich-text color tag. Both methods skip negative input and log an error.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// クエスト結果のRank値表示関連
	/// </summary>
	public class QuestSupportSkillLevelValue : MonoBehaviour
	{
		/// <summary>
		/// クエスト結果のRank値表示テキスト
		/// </summary>
		[SerializeField]
		private Text questSupportSkillLevelValueText;

		/// <summary>
		/// クエスト結果表示のRank値表示のビルド用処理
		/// </summary>
		/// <param name="questSupportSkillLevelValueNum">Rank値</param>
		public void SetQuestSupportSkillLevelValueView(int questSupportSkillLevelValueNum)
		{
			// int型だからマイナスは無いのですが・・・
			if (questSupportSkillLevelValueNum < 0)
			{
				// A negative level leaves the text unchanged. Otherwise "#,0" groups thousands by
				// the current culture, so 1234 shows as 1,234 under an English culture.
				Debug.LogError("値が存在しない", this.gameObject);
				return;
			}

			// 現レベル値
			this.questSupportSkillLevelValueText.text = questSupportSkillLevelValueNum.ToString("#,0");
		}

		/// <summary>
		/// クエスト結果表示のRank値表示のビルド用処理
		/// </summary>
		/// <param name="questSupportSkillLevelValueNum">Rank値</param>
		public void SetAfterQuestSupportSkillLevelValueText(int questSupportSkillLevelValueNum)
		{
			// int型だからマイナスは無いのですが・・・
			if (questSupportSkillLevelValueNum < 0)
			{
				// Same check as above. The color tag only takes effect if the Text component has
				// rich text enabled.
				Debug.LogError("値が存在しない", this.gameObject);
				return;
			}

			// Lv up 前のレベル値
			this.questSupportSkillLevelValueText.text = "<color=#B42F00>" + questSupportSkillLevelValueNum.ToString("#,0") + "</color>";
		}
	}
}
