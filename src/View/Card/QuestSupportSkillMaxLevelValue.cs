/*
 * Writes a support skill's maximum level into one Text. It is shown as a bare grouped number or,
 * from the limit-break method, prefixed with "Lv.". Negative input is logged and skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// クエスト結果のRank値表示関連
	/// </summary>
	public class QuestSupportSkillMaxLevelValue : MonoBehaviour
	{
		/// <summary>
		/// クエスト結果のRank値表示テキスト
		/// </summary>
		[SerializeField]
		private Text questSupportSkillMaxLevelValueText;

		/// <summary>
		/// クエスト結果表示のRank値表示のビルド用処理
		/// </summary>
		/// <param name="questSupportSkillMaxLevelValueNum">Rank値</param>
		public void SetQuestSupportSkillMaxLevelValueView(int questSupportSkillMaxLevelValueNum)
		{
			// int型だからマイナスは無いのですが・・・
			if (questSupportSkillMaxLevelValueNum < 0)
			{
				// A negative value leaves the text as it was. Otherwise 1234 shows as 1,234 with
				// an English culture's separator.
				Debug.LogError("値が存在しない", this.gameObject);
				return;
			}

			// 現マックスレベル値
			this.questSupportSkillMaxLevelValueText.text = questSupportSkillMaxLevelValueNum.ToString("#,0");
		}

		/// <summary>
		/// クエスト結果表示のRank値表示のビルド用処理
		/// </summary>
		/// <param name="questSupportSkillMaxLevelValueNum">Rank値</param>
		public void SetLimitBreakQuestSupportSkillMaxLevelValueView(int questSupportSkillMaxLevelValueNum)
		{
			// int型だからマイナスは無いのですが・・・
			if (questSupportSkillMaxLevelValueNum < 0)
			{
				// Same check as above; a valid 50 becomes "Lv.50".
				Debug.LogError("値が存在しない", this.gameObject);
				return;
			}

			// 現マックスレベル値
			this.questSupportSkillMaxLevelValueText.text = "Lv." + questSupportSkillMaxLevelValueNum.ToString("#,0");
		}
	}
}
