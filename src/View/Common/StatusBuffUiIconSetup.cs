using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
	/// <summary>
	/// ステータスバフのUIアイコン
	/// </summary>
	public class StatusBuffUiIconSetup : MonoBehaviour
	{
		/// <summary>
		/// バフのオブジェクト
		/// </summary>
		[SerializeField]
		public GameObject buff;

		/// <summary>
		/// バフの値
		/// </summary>
		[SerializeField]
		public Text buffText;

		/// <summary>
		/// デバフのオブジェクト
		/// </summary>
		[SerializeField]
		public GameObject debuff;

		/// <summary>
		/// デバフの値
		/// </summary>
		[SerializeField]
		public Text debuffText;

		/// <summary>
		/// バフ／デバフの値
		/// </summary>
		private int statusValue; 

		/// <summary>
		/// 初期化
		/// </summary>
		private void Awake()
		{
			ResetStatusValue();
		}

		/// <summary>
		/// 値と表示をリセット
		/// </summary>
		public void ResetStatusValue()
		{
			statusValue = 0;
			buff.SetActive(false);
			debuff.SetActive(false);
		}

		/// <summary>
		/// バフ／デバフの表示状態を値と同期する処理
		/// </summary>
		public void UpdateSynchronizedAnimation()
		{
			buff.SetActive(false);
			debuff.SetActive(false);

			// A zero value hides both icons, and only one icon can be active at a time.
			buff.SetActive(statusValue > 0);
			debuff.SetActive(statusValue < 0);
		}

		/// <summary>
		/// ステータスのアイコン表示を設定する
		/// </summary>
		/// <param name="statusValue">ステータスの値</param>
		public void SetStatusIcon(int statusValue)
		{
			// Only the value and text are stored here. Visibility changes only when
			// UpdateSynchronizedAnimation or ResetStatusValue is called.
			this.statusValue = statusValue;

			// A zero value goes to the else branch and writes "0" into the debuff text, though the
			// icon stays hidden.
			if(statusValue > 0)
			{
				buffText.text = statusValue.ToString();
			}
			else
			{
				// The debuff is shown as a magnitude, so -3 displays as 3.
				debuffText.text = Mathf.Abs(statusValue).ToString();
			}
		}
	}
}
