/*
 * Button base that tells a tap from a long press. Pointer down starts a coroutine. If the button
 * is still held and interactable after PressTime, the coroutine dispatches ExecutePress on
 * BaseController's object, sets isPress and plays a sound. Pointer up or exit stops the coroutine.
 * Subclasses override ExecuteClick and ExecutePress.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Controller.Common;
using RenvaNix.Config;
using RenvaNix.Manager.Sound;

namespace Alice.View.Common
{
    [RequireComponent(typeof(Button))]
    public class BaseButton<ClickEventHandlerType, PressEventHandlerType> : MonoBehaviour
        , IPointerDownHandler
        , IPointerUpHandler
        , IPointerClickHandler
        , IPointerExitHandler
        where ClickEventHandlerType : IEventSystemHandler
        where PressEventHandlerType : IEventSystemHandler
    {
        public const float PressTime = 0.5f;
        private IEnumerator pressCor;
        private bool isPress;
        private ICommonSeConfig commonSeSoundConfig;

        public void OnPointerClick(PointerEventData eventData)
        {
            // A click that ends a completed long press is dropped, because isPress stays true
            // until the next pointer down.
            if (isPress || !GetComponent<Button>().interactable) return;

            ExecuteEvents.Execute<ClickEventHandlerType>(BaseController.Instance.gameObject, null, (controller, data) => {
                ExecuteClick(controller);
            });
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // The enumerator is kept so that OnPointerUp and OnPointerExit can stop this exact
            // coroutine. Clearing isPress lets a new short tap count as a click.
            pressCor = PressCoroutine();
            StartCoroutine(pressCor);
            isPress = false;
        }

        private IEnumerator PressCoroutine()
        {
            yield return new WaitForSeconds(PressTime);

            // If the button stopped being interactable during the wait, no press event and no
            // sound are produced.
            if (!GetComponent<Button>().interactable) yield break;

            ExecuteEvents.Execute<PressEventHandlerType>(BaseController.Instance.gameObject, null, (controller, data) => {
                ExecutePress(controller);
            });

            isPress = true;
            // The sound config is resolved from the container on every long press.
            commonSeSoundConfig = Aries.Common.DefaultContainer.Resolve<ICommonSeConfig>();
            SoundManager.Instance.Play(commonSeSoundConfig.GetSoundPlayData(CommonSeType.SeButtonOpenClick), false);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // pressCor is null until the first pointer down, so the check avoids stopping a
            // missing coroutine.
            if (null != pressCor)
            {
                StopCoroutine(pressCor);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (null != pressCor)
            {
                StopCoroutine(pressCor);
            }
        }

        public virtual void ExecuteClick(ClickEventHandlerType controller)
        {
        }

        public virtual void ExecutePress(PressEventHandlerType controller)
        {
        }
    }
}
