using UnityEngine.EventSystems;

namespace Alice.EventHandler.CardSale
{
    /// <summary>
    /// カード売却実行確認ボタン　ジャッジメントイベントハンドラー
    /// </summary>
    public interface ICardSaleSellConfirmEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// カード売却OKボタン
        /// </summary>
        void OnClickCardSaleConfirmOkButton();
    }
}
