/*
 * Catches taps on the input block and tells the controller, through Unity's event system, that the
 * input field was clicked.
 */
using Alice.EventHandler.Chat;
using Alice.Controller.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Chat
{
    /// <summary>
    /// チャット「約束する」などを出す、InputBlockをタップした時の「Viewクラス」です。
    /// </summary>
    public class InputFieldButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Sends no event data; the controller only learns that a click happened.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            ExecuteEvents.Execute<IContractEventHandler>(
                target: BaseController.Instance.gameObject,
                eventData: null,
                functor: (controller, data) => controller.OnInputFieldClicked());
        }
    }
}
