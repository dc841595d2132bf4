/*
 * Receives a page popup name and a target id to show.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendDeleteButtionEventHandler : IEventSystemHandler
    {
        void OnShowPopupView(string pagePopupName, int targetId);
    }

}
