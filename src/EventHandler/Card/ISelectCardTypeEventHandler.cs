using Alice.Model.Card;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    /// <summary> 選択カード種別のイベント処理 </summary>
    public interface ISelectCardTypeEventHandler : IEventSystemHandler
    {
        /// <summary> カード種別 </summary>
        void OnSelectCardType(CardType cardType);
    }
}
