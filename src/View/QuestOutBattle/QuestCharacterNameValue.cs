using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
	/// <summary> クエスト一覧のプレイヤー名を管理するビューの実装 </summary>
	public class QuestCharacterNameValue : MonoBehaviour
	{
		/// <summary> ニックネーム表示テキスト </summary>
		[SerializeField] private Text questCharacterNameValueText = default;

		/// <summary>
		/// クエスト一覧のプレイヤー名を設定
		/// </summary>
		/// <param name="questCharacterNameValueString">クエスト一覧のプレイヤー名</param>
		public void SetQuestCharacterNameValueView(string questCharacterNameValueString)
		{
			// Overwrites the text on each call with the string as given.
			questCharacterNameValueText.text = questCharacterNameValueString;
		}
	}
}
