using System;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Coin
{
    /// <summary>
    /// コイン履歴更新処理イベントハンドラー
    /// </summary>
    public interface IRefreshCoinHistoryEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 更新ボタンクリック
        /// </summary>
        void OnClickRefreshCoinHistory();
    }
}
