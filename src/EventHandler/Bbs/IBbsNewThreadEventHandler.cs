/*
 * Parameterless callback raised for the new thread action.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsNewThreadEventHandler : IEventSystemHandler
    {
        void OnNewThread();
    }
}
