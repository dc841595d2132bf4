using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    /// <summary>
    /// カード売却OnOff
    /// </summary>
    public interface ICardSaleOnEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// カード売却ボタン　クリック
        /// </summary>
        void OnClickCardSaleButton();
    }
}
