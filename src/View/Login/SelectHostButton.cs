/*
 * Releasing the pointer dispatches OnSelectHost through ExecuteEvents to the BaseController
 * instance's GameObject, passing null data; if no handler is found there, nothing happens.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Login;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Login
{
    public class SelectHostButton : MonoBehaviour, IPointerUpHandler
    {
        private static readonly ExecuteEvents.EventFunction<ISelectHostEventHandler> onSelectHost = delegate(ISelectHostEventHandler controller, BaseEventData data)
        {
            controller.OnSelectHost();
        };

        public void OnPointerUp(PointerEventData eventData)
        {
            ExecuteEvents.Execute(BaseController.Instance.gameObject, null, onSelectHost);
        }
    }
}
