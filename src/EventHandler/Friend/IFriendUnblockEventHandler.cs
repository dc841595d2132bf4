/*
 * Receives a page popup name and a target id for the unblock popup.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    // フレンド解除ボタン
    public interface IFriendUnblockEventHandler : IEventSystemHandler
    {
        void OnUnblockPopUp(string pagePopupName, int targetId);
    }
}
