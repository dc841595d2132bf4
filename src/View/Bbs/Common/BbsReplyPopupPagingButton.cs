/*
 * When a pointer press on this object is released, sends the paging type chosen in the Inspector
 * to OnPagingPopup. The target is the IBbsReplyPopupPagingEventHandler on
 * BaseController.Instance's object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.EventHandler.Bbs;
using Alice.Controller.Common;

namespace Alice.View.Bbs.Common
{
    [RequireComponent(typeof(Image))]
    public class BbsReplyPopupPagingButton : MonoBehaviour, IPointerUpHandler
    {
        [SerializeField]
        private PagingType pagingType;

        void IPointerUpHandler.OnPointerUp (PointerEventData eventData)
		{
			ExecuteEvents.Execute<IBbsReplyPopupPagingEventHandler>(
                BaseController.Instance.gameObject, null,
                (controller, data) => controller.OnPagingPopup(this.pagingType)
            );
		}
    }
}
