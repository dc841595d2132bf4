/*
 * On pointer release, sends OnCancelHostSelect through Unity's ExecuteEvents to the handler on the
 * BaseController instance's GameObject; if no component there implements the interface, nothing
 * happens.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Login;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Login
{
    public class CancelHostSelectButton : MonoBehaviour, IPointerUpHandler
    {
        private static readonly ExecuteEvents.EventFunction<ICancelHostSelectorEventHandler> onCancelHostSelect = delegate(ICancelHostSelectorEventHandler controller, BaseEventData data)
        {
            controller.OnCancelHostSelect();
        };

        public void OnPointerUp(PointerEventData eventData)
        {
            ExecuteEvents.Execute(BaseController.Instance.gameObject, null, onCancelHostSelect);
        }
    }
}
