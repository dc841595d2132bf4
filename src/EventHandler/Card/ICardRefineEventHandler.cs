/*
 * Receives the CardListExtensionModel when the refine OK button is clicked.
 */
using Alice.Model.Card;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    public interface ICardRefineEventHandler : IEventSystemHandler
    {
        void OnRefineOkButtonClicked(CardListExtensionModel cardListExtensionModel);
    }
}
