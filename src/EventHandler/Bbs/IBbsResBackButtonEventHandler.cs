/*
 * Parameterless callback for the Res back button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsResBackButtonEventHandler : IEventSystemHandler
    {
        void OnResBackButton();
    }
}
