/*
 * Receives a scene name and a page mode for a friend scene transition.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendTransSceneEventHandler : IEventSystemHandler
    {
        void TransitionSceneFriend(string sceneName, int pageMode);
    }
}
