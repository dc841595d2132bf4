/*
 * Receives the user id of a pressed player icon.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsPlayerIconPressEventHandler : IEventSystemHandler
    {
        void OnPressPlayerIcon(int userId);
    }
}
