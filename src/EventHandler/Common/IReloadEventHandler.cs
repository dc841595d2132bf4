/*
 * Parameterless callback for a reload request.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IReloadEventHandler : IEventSystemHandler
    {
        void OnReload();
    }
}
