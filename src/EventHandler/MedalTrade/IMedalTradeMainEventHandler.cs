using System.Collections.Generic;
using Alice.Model.MedalTrade;
using Alice.View.MedalTrade;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.MedalTrade
{
    /// <summary>
    /// メダル交換メインのイベントハンドラ
    /// </summary>
    public interface IMedalTradeMainEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「交換」ボタン押下
        /// </summary>
        /// <param name="medalTradeDetailPopupView">交換ポップアップ</param>
        void OnMedalTradeExchangeValidationButtonClick(MedalTradeDetailPopupView medalTradeDetailPopupView);

        /// <summary>
        /// 「Details」ボタン押下
        /// </summary>
        /// <param name="medalTradeMstId">メダル交換マスタ</param>
        /// <param name="sprite">メダル交換スプライト</param>
        void OnMedalTradeExchangeDetailPopupButtonClick(int medalTradeMstId, Sprite sprite);

        /// <summary>
        /// 大交換ボタン押下
        /// </summary>
        /// <param name="cardMstId">カードマスタID</param>
        void OnMedalTradeExchangePickupDetailPopupButtonClick(int cardMstId);

        /// <summary>
        /// ソートプルダウンメニュー選択
        /// </summary>
        /// <param name="list">ソート種別</param>
        void OnMedalTradeSortButtonClick(List<MedalTradeMstModel.MedalExchangeCardSortingType> list);
    }
}
