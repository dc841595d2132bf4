using Alice.View.MedalTrade;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.MedalTrade
{
    /// <summary>
    /// メダル交換パーツのイベントハンドラ
    /// </summary>
    public interface IMedalTradeTopEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「メダル交換」ボタン押下
        /// </summary>
        /// <param name="medalPartView">メダルパーツビュー</param>
        void OnMedalTradeSeriesButtonClick(MedalPartView medalPartView);

        /// <summary>
        /// 「Details」ボタン押下
        /// </summary>
        /// <param name="medalPartView">メダルパーツビュー</param>
        void OnMedalTradeSeriesDetailPopupButtonClick(MedalPartView medalPartView);
    }
}
