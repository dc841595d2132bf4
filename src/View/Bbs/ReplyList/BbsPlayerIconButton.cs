/*
 * Player icon button that serves two handler types with one user id: ExecuteClick sends it to
 * OnPlayerName, and ExecutePress sends it to OnPressPlayerIcon. SetUserId should be called first;
 * otherwise both report 0.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// 掲示板 プレイヤーアイコン ボタンクラス.
    /// </summary>
    public class BbsPlayerIconButton : BaseButton<IBbsPlayerNameButtonEventHandler, IBbsPlayerIconPressEventHandler>
    {
        private int userId;

        /// <summary>
        /// ユーザー情報ダイアログに必要な情報を登録.
        /// </summary>
        /// <param name="userId">ユーザーID.</param>
        public void SetUserId(int userId)
        {
            this.userId = userId;
        }

        /// <summary>
        /// プレイヤー名押下時処理.
        /// </summary>
        public override void ExecuteClick(IBbsPlayerNameButtonEventHandler controller)
        {
            controller.OnPlayerName(userId);
        }

        /// <summary>
        /// プレイヤー名長押下時処理.
        /// </summary>
        public override void ExecutePress(IBbsPlayerIconPressEventHandler controller)
        {
            controller.OnPressPlayerIcon(userId);
        }
    }
}
