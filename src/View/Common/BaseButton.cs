/*
 * Click-only button base. When the button is interactable, a click sends an event to
 * BaseController's GameObject, and ExecuteEvents calls Execute for each component there that
 * implements EventHandlerType.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Controller.Common;

namespace Alice.View.Common
{
    [RequireComponent(typeof(Button))]
    public class BaseButton<EventHandlerType> : MonoBehaviour, IPointerClickHandler
        where EventHandlerType : IEventSystemHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!GetComponent<Button>().interactable) return;

            ExecuteEvents.Execute<EventHandlerType>(BaseController.Instance.gameObject, null, (controller, data) => {
                Execute (controller);
            });
        }

        /// <summary>
        /// The default does nothing except log a warning, so each concrete button has to override
        /// it.
        /// </summary>
        public virtual void Execute(EventHandlerType controller)
        {
            Debug.LogWarning("BaseButton.Execute is not overrided. Please override.");
        }
    }
}
