/*
 * API tester button that reports its label text and its own Button component to OnSelectCategory.
 * SetText writes the category name into that label, so the label text is what tells the handler
 * which category was picked.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.Test;

namespace Alice.View.Test
{
	/// <summary>
	/// カテゴリ選択をタップした時のイベントハンドラ
	/// </summary>
	public class CategorySelectButton : BaseButton<IApiTesterEventHandler>
	{
		/// <summary>
		/// カテゴリ選択ボタンのテキスト
		/// </summary>
		[SerializeField]
		private Text categorySelectButtonText;

		public override void Execute(IApiTesterEventHandler controller)
		{
			controller.OnSelectCategory(categorySelectButtonText.text, GetComponent<Button>());
		}

		/// <summary>
		/// カテゴリ名をテキストにセットする
		/// </summary>
		/// <param name="name"></param>
		public void SetText(string name)
		{
			categorySelectButtonText.text = name;
		}
	}
}
