/*
 * Receives a page popup name and the target id to register.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendRegistEventHandler : IEventSystemHandler
    {
        void OnRegistFriend(string pagePopUpName, int targetId);
    }
}
