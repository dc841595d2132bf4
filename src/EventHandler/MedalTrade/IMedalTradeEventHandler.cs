using Alice.Controller.MedalTrade;
using Alice.View.MedalTrade;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.MedalTrade
{
    /// <summary>
    /// メダル交換トップのイベントハンドラ
    /// </summary>
    public interface IMedalTradeEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ポップアップ表示イベント処理
        /// </summary>
        /// <param name="pagePopupName">リソース名</param>
        /// <param name="itemParts">報酬アイテム</param>
        void OnShowPopup(string pagePopupName, ItemParts itemParts);
    }
}
