/*
 * Receives the page popup name for the friend search popup.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendSearchPopupEventHandler : IEventSystemHandler
    {
        void ShowSearchFriendPopup(string pagePopUpName);
    }
}
