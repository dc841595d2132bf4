/*
 * Parameterless callback for the follower list delete button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFollowerListDeleteButtonEventHandler : IEventSystemHandler
    {
        void OnFollowerListDeleteButtonClicked();
    }
}
