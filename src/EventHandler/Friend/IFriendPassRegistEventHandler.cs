/*
 * Receives the page popup name for friend pass registration.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendPassRegistEventHandler : IEventSystemHandler
    {
        void OnFriendPassRegist(string pagePopUpName);
    }
}
