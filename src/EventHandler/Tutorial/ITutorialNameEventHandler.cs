/*
 * Declares tutorial calls for finishing name input and being ready to start.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    public interface ITutorialNameEventHandler : IEventSystemHandler
    {
        void OnCompleteUserNameInput(string userName);
        void OnReadyToStart();
    }
}
