/*
 * API tester button that calls OnExecute on the handler without passing any data.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.Test;

namespace Alice.View.Test
{
	/// <summary>
	/// 実行ボタンを押した時のイベントハンドラ
	/// </summary>
	public class ExecuteButton : BaseButton<IApiTesterEventHandler>
	{
		public override void Execute(IApiTesterEventHandler controller)
		{
			controller.OnExecute();
		}
	}
}
