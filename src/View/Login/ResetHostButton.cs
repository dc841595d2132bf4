/*
 * Releasing the pointer sends OnResetHost through ExecuteEvents to the BaseController instance's
 * GameObject, with null event data; without a matching handler there, nothing happens.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Login;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Login
{
    public class ResetHostButton : MonoBehaviour, IPointerUpHandler
    {
        private static readonly ExecuteEvents.EventFunction<IResetHostEventHandler> onResetHost = delegate(IResetHostEventHandler controller, BaseEventData data)
        {
            controller.OnResetHost();
        };

        public void OnPointerUp(PointerEventData eventData)
        {
            ExecuteEvents.Execute(BaseController.Instance.gameObject, null, onResetHost);
        }
    }
}
