/*
 * Parameterless callback for the relationship sort popup OK button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IRelationShipSortPopupOkButtonEventHandler : IEventSystemHandler
    {
        void OnRelationshipSortPopupOkButtonClicked();
    }
}
