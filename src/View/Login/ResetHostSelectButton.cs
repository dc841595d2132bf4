/*
 * On pointer release, routes OnResetHostSelect through ExecuteEvents to the BaseController
 * instance's GameObject; the call passes no event data and does nothing if no component there
 * handles it.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Login;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Login
{
    public class ResetHostSelectButton : MonoBehaviour, IPointerUpHandler
    {
        private static readonly ExecuteEvents.EventFunction<IResetHostSelectorEventHandler> onResetHostSelect = delegate(IResetHostSelectorEventHandler controller, BaseEventData data)
        {
            controller.OnResetHostSelect();
        };

        public void OnPointerUp(PointerEventData eventData)
        {
            ExecuteEvents.Execute(BaseController.Instance.gameObject, null, onResetHostSelect);
        }
    }
}
