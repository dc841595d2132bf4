/*
 * Parameterless callback for getting the common popup.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface ICommonFromControllerEventHandler : IEventSystemHandler
    {
        void OnGetCommonPopup();
    }
}
