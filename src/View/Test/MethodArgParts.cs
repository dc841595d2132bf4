using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Test
{
	/// <summary>
	/// APIテスターのメソッド引数パーツ
	/// </summary>
	public class MethodArgParts : MonoBehaviour
	{
		/// <summary>
		/// キー名テキスト
		/// </summary>
		[SerializeField]
		private Text methodArgKeyText;

		/// <summary>
		/// 値入力フィールド
		/// </summary>
		[SerializeField]
		private InputField methodArgInputField;

		/// <summary>
		/// キー名をセットする
		/// </summary>
		/// <param name="keyName"></param>
		public void SetKeyName(string keyName)
		{
			methodArgKeyText.text = keyName;
		}

		/// <summary>
		/// 値にデフォルト値をセットする
		/// </summary>
		/// <param name="defaultValue"></param>
		public void SetDefaultValue(string defaultValue)
		{
			// Overwrites whatever the user has typed.
			methodArgInputField.text = defaultValue;
		}

		/// <summary>
		/// 値を入力値から取得する
		/// </summary>
		/// <returns></returns>
		public string GetValue()
		{
			// Returns the text as typed. Any parsing is left to the caller.
			return methodArgInputField.GetComponent<InputField>().text;
		}
	}
}
