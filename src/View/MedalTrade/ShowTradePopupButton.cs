/*
 * On pointer release, sends the stored popup name and item parts to the medal trade event handler
 * on BaseController.Instance's game object through ExecuteEvents. SetPagePopUpName can replace the
 * serialized name before the click.
 */
using Alice.Controller.Common;
using Alice.EventHandler.MedalTrade;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.MedalTrade
{
    public class ShowTradePopupButton : MonoBehaviour, IPointerUpHandler
    {
        [SerializeField]
        protected string pagePopUpName;

        [SerializeField]
        protected ItemParts itemParts;

        public void SetPagePopUpName(string _popupName)
        {
            pagePopUpName = _popupName;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // The event data passed is null, and the callback does not use it.
            ExecuteEvents.Execute<IMedalTradeEventHandler>(BaseController.Instance.gameObject, null,
                (controller, data) => controller.OnShowPopup(pagePopUpName, itemParts));
        }
    }
}
