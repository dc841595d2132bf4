using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// クエスト結果のスキル名表示関連
	/// </summary>
	public class QuestSupportSkillNameValue : MonoBehaviour
	{
		/// <summary>
		/// クエスト結果のスキル名表示テキスト
		/// </summary>
		[SerializeField]
		private Text questSupportSkillNameValueText;

		/// <summary>
		/// クエスト結果表示のスキル名表示のビルド用処理
		/// </summary>
		/// <param name="questSupportSkillNameValueString">スキル名</param>
		public void SetQuestSupportSkillNameValueView(string questSupportSkillNameValueString)
		{
			// stringは空の場合は無視
			if(string.IsNullOrEmpty(questSupportSkillNameValueString)) { return; }

			// スキル名
			this.questSupportSkillNameValueText.text = questSupportSkillNameValueString.ToString();
		}
	}
}
