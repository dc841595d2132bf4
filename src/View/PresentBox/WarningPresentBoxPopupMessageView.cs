using Alice.Model.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.PresentBox
{
	/// <summary>
	/// プレゼントボックスの一部が受け取れない際のポップアップ文言表示処理
	/// </summary>
	public class WarningPresentBoxPopupMessageView : MonoBehaviour
	{
		/// <summary>
		/// 警告文書
		/// </summary>
		[SerializeField] private Text warningPresentBoxMessageText;

		/// <summary>
		/// 警告文章に表示するパラメータのセット
		/// </summary>
		/// <param name="message"></param>
		public void SetUI(string message)
		{
			// The caller builds the whole message; this view only displays it.
			warningPresentBoxMessageText.text = message;
		}
	}
}
