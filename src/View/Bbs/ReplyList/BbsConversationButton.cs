using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.ReplyList
{
	/// <summary>
	/// 掲示板 返信 会話表示 ボタンクラス.
	/// </summary>
	[RequireComponent(typeof(Image))]
	public class BbsConversationButton : BaseButton<IBbsConversationEventHandler>
	{
		/// <summary>
		/// Both values are 0 until SetUp is called and are sent as they are.
		/// </summary>
		private int id;

		private int number;

		/// <summary>
		/// 返信に必要な情報を登録.
		/// </summary>
		/// <param name="id">スレッドのID.</param>
		/// <param name="number">レスポンス番号.</param>
		public void SetUp(int id, int number)
		{
			this.id = id;
			this.number = number;
		}

		/// <summary>
		/// 実行.
		/// </summary>
		/// <param name="controller">会話表示通知イベントハンドラ.</param>
		public override void Execute(IBbsConversationEventHandler controller)
		{
			// Sends the thread id and the response number stored by SetUp.
			controller.OnConversation(id, number);
		}
	}
}
