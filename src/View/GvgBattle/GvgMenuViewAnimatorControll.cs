/*
 * Companion state for the menu Animator: it remembers whether the menu is open and provides a
 * click lock. ClickTerm sets MenuClickCheck and starts a coroutine on the controller object that
 * clears it after termTime seconds.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

namespace Alice.View.GvgBattle
{
    public class GvgMenuViewAnimatorControll : MonoBehaviour
    {

        [SerializeField]
        private float termTime=0.3f;

        private bool isOpen;
        /// <summary>
        /// True while clicks are locked out; GvgMenuView checks it before toggling the menu.
        /// </summary>
        private bool menuClickCheck=false;

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public bool MenuClickCheck
        {
            get { return menuClickCheck; }
        }

        public void SetIsOpen(bool isOpen)
        {
            this.isOpen = isOpen;
        }

        public void ClickTerm()
        {
            menuClickCheck = true;
            // The timer runs on the BaseController object, so it still completes and releases the
            // lock if this object is deactivated.
            StartCoroutineFromController(CanClick(termTime));
        }

        private IEnumerator CanClick(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            menuClickCheck=false;
        }

        void StartCoroutineFromController(IEnumerator coroutine)
        {
            ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
            {
                controller.OnStartCoroutineFromController(coroutine);
            });
        }
    }
}
