using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.ReplyList
{
	/// <summary>
	/// 掲示板削除ボタンクラス
    /// 掲示板返信削除ボタンクラス
	/// </summary>
	[RequireComponent(typeof(Image))]
	public class BbsDeleteReplyButton : BaseButton<IBbsDeleteReplyEventHandler>
	{
        /// <summary> 返信メッセージId. </summary>
        public int Id;

		/// <summary>
		/// 実行.
        /// 返信を削除する.
		/// </summary>
		/// <param name="controller">返信削除通知イベントハンドラ.</param>
		public override void Execute(IBbsDeleteReplyEventHandler controller)
		{
            // Id is set by BbsReplyDeletePopupView.SetData before the popup is shown.
            controller.OnDeleteReply(this.Id);
		}
	}
}
