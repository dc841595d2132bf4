/*
 * Routes an InputField's end-of-edit text to BaseController's GameObject, where each component
 * implementing EventHandlerType receives ExecuteEndEdit with the final text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Controller.Common;

namespace Alice.View.Common
{
    [RequireComponent(typeof(InputField))]
    public class BaseInputField<EventHandlerType> : MonoBehaviour
        where EventHandlerType : IEventSystemHandler
    {
        /// <summary>
        /// The listener is attached in Start, so edits ending before Start runs are not forwarded.
        /// </summary>
        void Start()
        {
            GetComponent<InputField>().onEndEdit.AddListener((inputFieldText)=>
                {
                    OnEndEdit(inputFieldText);
                });
        }

        public void OnEndEdit(string inputFieldText)
        {
            // While the field is not interactable, end-edit events are ignored.
            if (!GetComponent<InputField>().interactable) return;

            ExecuteEvents.Execute<EventHandlerType>(BaseController.Instance.gameObject, null, (controller, data) => {
                ExecuteEndEdit(controller, inputFieldText);
            });
        }

        /// <summary>
        /// Default only warns. Subclasses override it to handle the text.
        /// </summary>
        public virtual void ExecuteEndEdit(EventHandlerType controller, string inputFieldText)
        {
            Debug.LogWarning("BaseInputField.ExecuteEndEdit is not overrided. Please override.");
        }
    }
}
