/*
 * Receives a URL string to open.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IOpenUrlEventHandler : IEventSystemHandler
    {
        void OnOpenUrl(string url);
    }
}
