/*
 * Receives the CardListExtensionModel when the card sort OK button is clicked.
 */
using Alice.Model.Card;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    public interface ICardSortEventHandler : IEventSystemHandler
    {
        void OnCardSortOkButtonClicked(CardListExtensionModel cardListExtensionModel);
    }
}
