/*
 * Receives the id to open the delete popup for.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsDeletePopupEventHandler : IEventSystemHandler
    {
        void OnOpenDeletePopup(int id);
    }
}
