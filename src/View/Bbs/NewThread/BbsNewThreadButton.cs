/*
 * Button that passes a new-thread request to its handler through OnNewThread and keeps no state.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.NewThread
{
	/// <summary>
	/// 掲示板新規スレッド投稿ボタンクラス.
	/// </summary>
	[RequireComponent(typeof(Image))]
	public class BbsNewThreadButton : BaseButton<IBbsNewThreadEventHandler>
	{
		/// <summary>
		/// 実行.
		/// </summary>
		/// <param name="controller">新規スレッド投稿通知イベントハンドラ.</param>
		public override void Execute(IBbsNewThreadEventHandler controller)
		{
			controller.OnNewThread();
		}
	}
}
