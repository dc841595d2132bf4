/*
 * Receives a bool flag that selects which friend view to show.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendViewChangeEventHandler : IEventSystemHandler
    {
        void OnChangeView(bool viewFlg);
    }
}
