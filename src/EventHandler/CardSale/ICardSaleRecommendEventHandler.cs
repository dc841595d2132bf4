using UnityEngine.EventSystems;

namespace Alice.EventHandler.CardSale
{
    /// <summary>
    /// カード売却おすすめ選択ボタン　ジャッジメントイベントハンドラー
    /// </summary>
    public interface ICardSaleRecommendEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// おすすめ選択
        /// </summary>
        void OnClickCardSaleRecommend();
    }
}
