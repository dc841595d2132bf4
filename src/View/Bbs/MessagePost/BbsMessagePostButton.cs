/*
 * Button that, given the message post event handler by its base class, asks it to post the message
 * through OnPostMessage; it holds no state.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.MessagePost
{
    /// <summary>
    /// 掲示板 メッセージポスト ボタンクラス.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class BbsMessagePostButton : BaseButton<IBbsMessagePostEventHandler>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        /// <param name="controller">メッセージポスト通知イベントハンドラ.</param>
        public override void Execute(IBbsMessagePostEventHandler controller)
        {
            controller.OnPostMessage();
        }
    }
}
