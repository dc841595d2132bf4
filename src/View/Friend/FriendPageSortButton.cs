/*
 * Holds a popup name that can be replaced at runtime, and implements IPointerUpHandler so the
 * event system calls OnPointerUp on release.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Controller.Common;
using UnityEngine.EventSystems;


namespace Alice.View.Friend
{
    public class FriendPageSortButton : MonoBehaviour ,IPointerUpHandler

    {       
        [SerializeField]
        protected string pagePopUpName;

         public void SetPagePopUpName(string _popupName)
        {
            pagePopUpName = _popupName;
        }

        public void OnPointerUp(PointerEventData eventData)
        {

        }
    }
}
