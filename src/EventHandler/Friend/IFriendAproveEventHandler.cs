/*
 * Receives a page popup name and a target id for approval.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendAproveEventHandler : IEventSystemHandler
    {
        void OnAproveFriend(string pagePopUpName, int targetId);
    }
}
