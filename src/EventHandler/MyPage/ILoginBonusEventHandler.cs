using System;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.MyPage
{
    /// <summary>
    /// ログインボーナス演出表示のイベントハンドラ
    /// </summary>
    public interface ILoginBonusEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// アニメーション変更処理
        /// </summary>
        /// <param name="popupAnimator">ポップアップアニメーター</param>
        /// <param name="stampAnimators">スタンプアニメーター</param>
        void OnChangeAnimation(Animator popupAnimator, Animator[] stampAnimators);
        
        /// <summary>
        /// ログインボーナスポップアップを隠す処理
        /// </summary>
        /// <param name="popupView">ポップアップビュー</param>
        /// <param name="action">ポップアップを隠す際に実行するアクション</param>
        void OnHideLoginBonusPopup(PopupView popupView, Action action = null);
    }
}
