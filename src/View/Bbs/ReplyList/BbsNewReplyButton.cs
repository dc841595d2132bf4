/*
 * Button that passes a new-reply request to its handler through OnNewReply; it keeps no state of
 * its own.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// 掲示板新規返信ボタンクラス.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class BbsNewReplyButton : BaseButton<IBbsNewReplyEventHandler>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        /// <param name="controller">新規返信通知イベントハンドラ.</param>
        public override void Execute(IBbsNewReplyEventHandler controller)
        {
            controller.OnNewReply();
        }
    }
}
