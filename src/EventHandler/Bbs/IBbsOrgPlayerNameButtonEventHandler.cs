/*
 * Receives the number tied to a clicked Org player name.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsOrgPlayerNameButtonEventHandler : IEventSystemHandler
    {
        void OnClickOrgPlayerName(int number);
    }
}
