/*
 * Button on a post's name that forwards the response number given to SetUp to
 * OnClickOrgPlayerName.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// 掲示板 投稿名称 ボタンクラス.
    /// </summary>
    public class BbsOrgPlayerNameButton : BaseButton<IBbsOrgPlayerNameButtonEventHandler>
    {
        private int number;

        /// <summary>
        /// 返信に必要な情報を登録.
        /// </summary>
        /// <param name="number">レスポンス番号.</param>
        public void SetUp(int number)
        {
            this.number = number;
        }

        /// <summary>
        /// 実行.
        /// </summary>
        /// <param name="controller">投稿名称通知イベントハンドラ.</param>
        public override void Execute(IBbsOrgPlayerNameButtonEventHandler controller)
        {
            // Numbers of 0 or below send nothing, and that includes the default 0 when SetUp was
            // never called.
            if (number > 0)
            {
                controller.OnClickOrgPlayerName(number);
            }
        }
    }
}
