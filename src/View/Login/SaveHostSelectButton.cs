/*
 * When the pointer is released, sends OnSaveHostSelect via ExecuteEvents to the BaseController
 * instance's GameObject with null event data; it has no effect if no handler exists there.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Login;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Login
{
    public class SaveHostSelectButton : MonoBehaviour, IPointerUpHandler
    {
        private static readonly ExecuteEvents.EventFunction<ISaveHostSelectorEventHandler> onSaveHostSelect = delegate(ISaveHostSelectorEventHandler controller, BaseEventData data)
        {
            controller.OnSaveHostSelect();
        };

        public void OnPointerUp(PointerEventData eventData)
        {
            ExecuteEvents.Execute(BaseController.Instance.gameObject, null, onSaveHostSelect);
        }
    }
}
