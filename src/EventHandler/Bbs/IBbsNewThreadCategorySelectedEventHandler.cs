/*
 * Receives the BbsThreadCategoryType picked for a new thread.
 */
using Alice.Model.Bbs;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsNewThreadCategorySelectedEventHandler : IEventSystemHandler
    {
        void CategrySelected(BbsThreadCategoryType category);
    }
}
