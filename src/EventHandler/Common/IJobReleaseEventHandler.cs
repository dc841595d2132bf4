/*
 * Parameterless callback for the job release confirm button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IJobReleaseEventHandler : IEventSystemHandler
    {
        void OnJobReleaseConfirmButtonClick();
    }
}
