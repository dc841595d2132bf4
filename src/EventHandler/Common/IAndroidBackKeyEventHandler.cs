/*
 * Parameterless callback for the Android back key press.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IAndroidBackKeyEventHandler : IEventSystemHandler
    {
        void OnPressAndroidBackKey();
    }
}
