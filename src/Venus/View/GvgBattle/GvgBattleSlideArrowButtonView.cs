/*
 * Sends a tap on this arrow to the TouchScreenButtonView on the serialized object as a slide
 * direction. The right-arrow flag sends Direction.Left and the left-arrow flag sends
 * Direction.Right.
 */
using Alice.Controller.Common;
using Alice.Controller.GvgBattle;
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Venus.View.GvgBattle
{
    public class GvgBattleSlideArrowButtonView : MonoBehaviour, IEventSystemHandler, IPointerClickHandler
    {
        [SerializeField] GameObject touchScreenButtonObject;
        public bool rightArrow = false;
        public bool leftArrow = false;
        Alice.View.Common.Direction dir;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Both flags are checked in turn, so the left-arrow branch wins if both are set. If
            // neither is set, dir keeps the value from the previous click.
            if (this.rightArrow)
            {
                Debug.Log("right");
                dir = Alice.View.Common.Direction.Left;
            }
            if (this.leftArrow)
            {
                Debug.Log("left");
                dir = Alice.View.Common.Direction.Right;
            }
            touchScreenButtonObject.transform.GetComponent<TouchScreenButtonView>().SlideButtonClicked(dir);
        }
    }

}
