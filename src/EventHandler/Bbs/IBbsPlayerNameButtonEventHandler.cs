/*
 * Receives the user id of a clicked player name.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsPlayerNameButtonEventHandler : IEventSystemHandler
    {
        void OnPlayerName(int userId);
    }
}
