/*
 * Parameterless callback for showing the thread search.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsShowThreadSearchEventHandler : IEventSystemHandler
    {
        void OnShowThreadSearch();
    }
}
