/*
 * Receives a page popup name and the follower's target id.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendFollowerDelEventHandler : IEventSystemHandler
    {
        void OnFollowerDelete(string pagePopUpName, int targetId);
    }
}
