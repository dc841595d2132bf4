/*
 * Parameterless callback for the follower list button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFollowerListButtonEventHandler : IEventSystemHandler
    {
        void OnFollowerListButtonClicked();
    }
}
