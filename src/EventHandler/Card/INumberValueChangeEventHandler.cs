/*
 * Receives the CardListExtensionModel when the number value change OK button is clicked.
 */
using Alice.Model.Card;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    /// <summary>各種、数値入力リミットの取得関数</summary>
    public interface INumberValueChangeEventHandler : IEventSystemHandler
    {
        void OnNumberValueChangeOkButtonClicked(CardListExtensionModel model);
    }
}
