using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// 掲示板 プレイヤー名称 ボタンクラス.
    /// </summary>
    public class BbsPlayerNameButton : BaseButton<IBbsPlayerNameButtonEventHandler>
    {
        private int userId;

        /// <summary>
        /// ユーザー情報ダイアログに必要な情報を登録.
        /// </summary>
        /// <param name="userId">ユーザーID.</param>
        public void SetUserId(int userId)
        {
            // Stays 0 until SetUserId is called.
            this.userId = userId;
        }

        /// <summary>
        /// 実行.
        /// </summary>
        /// <param name="controller">プレイヤー名通知イベントハンドラ.</param>
        public override void Execute(IBbsPlayerNameButtonEventHandler controller)
        {
            // Sends the id stored by SetUserId.
            controller.OnPlayerName(userId);
        }
    }
}
