/*
 * Shows the experience needed for a support skill's next level as a thousands-grouped number in
 * one Text, logging and skipping negative values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// クエスト結果の次Level到達値表示関連
	/// </summary>
	public class QuestSupportSkillNextLevelExpValue : MonoBehaviour
	{
		/// <summary>
		/// クエスト結果の次Level到達値表示テキスト
		/// </summary>
		[SerializeField]
		private Text questSupportSkillNextLevelExpValueText;

		/// <summary>
		/// クエスト結果表示の次Level到達値表示のビルド用処理
		/// </summary>
		/// <param name="questSupportSkillNextLevelExpValueNum">次Level到達値</param>
		public void SetQuestSupportSkillNextLevelExpValueView(int questSupportSkillNextLevelExpValueNum)
		{
			// int型だからマイナスは無いのですが・・・
			if (questSupportSkillNextLevelExpValueNum < 0)
			{
				// On a negative value the text keeps its previous content.
				Debug.LogError("値が存在しない", this.gameObject);
				return;
			}

			// 次Level到達値
			this.questSupportSkillNextLevelExpValueText.text = questSupportSkillNextLevelExpValueNum.ToString("#,0");
		}
	}
}
