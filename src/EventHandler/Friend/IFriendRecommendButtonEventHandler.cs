/*
 * Parameterless callback for the friend recommend button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendRecommendButtonEventHandler : IEventSystemHandler
    {
        void OnFriendRecommendButtonClicked();

    }
}
