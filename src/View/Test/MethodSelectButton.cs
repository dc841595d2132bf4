/*
 * API tester button that reports its label text and its own Button component to OnSelectMethod.
 * SetText writes the method name into that label, so the label text is what tells the handler
 * which method was picked.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.Test;

namespace Alice.View.Test
{
	/// <summary>
	/// メソッド選択をタップした時のイベントハンドラ
	/// </summary>
	public class MethodSelectButton : BaseButton<IApiTesterEventHandler>
	{
		/// <summary>
		/// メソッド選択ボタンのテキスト
		/// </summary>
		[SerializeField]
		private Text methodSelectButtonText;

        public override void Execute(IApiTesterEventHandler controller)
		{
			controller.OnSelectMethod(methodSelectButtonText.text, GetComponent<Button>());
		}

		/// <summary>
		/// メソッド名をテキストにセットする
		/// </summary>
		/// <param name="name"></param>
		public void SetText(string name)
		{
			methodSelectButtonText.text = name;
		}
	}
}
