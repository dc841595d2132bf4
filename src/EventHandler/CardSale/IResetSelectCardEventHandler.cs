using UnityEngine.EventSystems;

namespace Alice.EventHandler.CardSale
{
    /// <summary>
    /// カード売却　選択したカードリセットボタン　ジャッジメントイベントハンドラー
    /// </summary>
    public interface IResetSelectCardEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 選択したカードのリセットを行う
        /// </summary>
        void OnClickResetSelectCard();
    }
}
