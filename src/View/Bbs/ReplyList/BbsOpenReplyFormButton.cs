/*
 * Button that asks its handler to show the reply form through OnOpenReplyForm; it holds no data of
 * its own.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// 掲示板 返信フォーム表示 ボタンクラス.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class BbsOpenReplyFormButton : BaseButton<IBbsOpenReplyFormEventHandler>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        /// <param name="controller">返信フォーム通知イベントハンドラ.</param>
        public override void Execute(IBbsOpenReplyFormEventHandler controller)
        {
            controller.OnOpenReplyForm();
        }
    }
}
