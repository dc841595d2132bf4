/*
 * When the pointer is released, dispatches OnResetAccount via ExecuteEvents to the BaseController
 * instance's GameObject; no event data is passed, and nothing happens if no handler is found
 * there.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Login;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Login
{
    public class ResetAccountButton : MonoBehaviour, IPointerUpHandler
    {
        private static readonly ExecuteEvents.EventFunction<IResetAccountEventHandler> onResetAccount = delegate(IResetAccountEventHandler controller, BaseEventData data)
        {
            controller.OnResetAccount();
        };

        public void OnPointerUp(PointerEventData eventData)
        {
            ExecuteEvents.Execute(BaseController.Instance.gameObject, null, onResetAccount);
        }
    }
}
