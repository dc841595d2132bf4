/*
 * Parameterless callback for posting a board message.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsMessagePostEventHandler : IEventSystemHandler
    {
        void OnPostMessage();
    }
}
