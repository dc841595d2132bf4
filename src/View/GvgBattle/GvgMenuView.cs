/*
 * Toggles the battle menu open or closed on click. A click is ignored when the Button is not
 * interactable, or while the GvgMenuViewAnimatorControll on the menu Animator's object holds its
 * short lock. Otherwise the lock starts, the Animator's View bool is flipped and the new state is
 * mirrored into that component.
 */
using Alice.Controller.Common;
using Alice.EventHandler.GvgBattle;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    public class GvgMenuView: MonoBehaviour, IPointerClickHandler
    {

        [SerializeField]
        private Animator menuAnimater;

        //メニューのオープンクローズ
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!GetComponent<Button>().interactable) { return; }

            var animatorControl = menuAnimater.transform.GetComponent<GvgMenuViewAnimatorControll>();
            if (!animatorControl.MenuClickCheck)
            {
                //クリック後一定時間はクリックできない処理
                animatorControl.ClickTerm();
                // The new state is read back from the Animator itself, so the toggle follows
                // whatever the Animator currently holds.
                bool isOpen = !menuAnimater.GetBool("View");
                animatorControl.SetIsOpen(isOpen);
                menuAnimater.SetBool("View", isOpen);
            }
        }
       
    }
}
