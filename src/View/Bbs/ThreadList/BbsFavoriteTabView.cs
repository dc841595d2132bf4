/*
 * Sends OnClickFavoriteTab(true) to the BaseController's game object through Unity's event system
 * when the tab is clicked. RequireComponent makes Unity add a Toggle to any object that gets this
 * component.
 */
using Aries.Common;
using Alice.View.Common;
using Alice.EventHandler.Bbs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Model.Bbs;
using Alice.Controller.Common;

namespace Alice.View.Bbs.ThreadList
{
    [RequireComponent(typeof(Toggle))]
    public class BbsFavoriteTabView : BbsTabViewBase, IPointerClickHandler
    {
        #region IPointerClickHandler Implements

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            ExecuteEvents.Execute<IBbsFavoriteTabEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, data) => controller.OnClickFavoriteTab(true));
        }

        #endregion IPointerClickHandler Implements
    }
}
