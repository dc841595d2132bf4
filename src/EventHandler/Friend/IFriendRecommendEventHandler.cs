/*
 * Receives a page popup name and the target id to follow.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendRecommendEventHandler : IEventSystemHandler
    {
        void OnFollowFriendPopUp(string pagePopupName, int targetId);
    }
}
