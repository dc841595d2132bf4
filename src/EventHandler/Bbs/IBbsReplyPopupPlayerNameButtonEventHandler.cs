/*
 * Receives the user id of a player name clicked in the reply popup.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsReplyPopupPlayerNameButtonEventHandler : IEventSystemHandler
    {
        void OnPlayerName(int userId);
    }
}
