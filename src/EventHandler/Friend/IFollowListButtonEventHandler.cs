/*
 * Parameterless callback for the follow list button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFollowListButtonEventHandler : IEventSystemHandler
    {
        void OnFollowListButtonClicked();
    }
}
