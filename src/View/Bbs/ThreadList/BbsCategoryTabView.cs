/*
 * Sends OnClickCategoryTab with the serialized category and true to the BaseController's game
 * object when the tab is clicked. The extension methods convert between BbsTabViewType and
 * BbsThreadCategoryType by their underlying integer, so each tab type maps to the category with
 * the same numeric value.
 */
using Aries.Common;
using Alice.View.Common;
using Alice.EventHandler.Bbs;
using UnityEngine;
using UnityEngine.EventSystems;
using Alice.Model.Bbs;
using Alice.Controller.Common;

namespace Alice.View.Bbs.ThreadList
{
    public class BbsCategoryTabView : BbsTabViewBase, IPointerClickHandler
    {
        [SerializeField]
        private BbsTabViewType category;

        #region IPointerClickHandler Implements

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {                
            ExecuteEvents.Execute<IBbsCategoryTabEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, data) => controller.OnClickCategoryTab(category, true));
        }

        #endregion IPointerClickHandler Implements
    }
    
    public static class BbsTabViewTypeExtension
    {
        public static BbsThreadCategoryType ToCategoryType(this BbsTabViewType type)
        {
            // A value with no matching category name still converts, and it keeps its number.
            return (BbsThreadCategoryType)(int)type;
        }

        public static BbsTabViewType ToTabViewType(this BbsThreadCategoryType type)
        {
            return (BbsTabViewType)(int)type;
        }
    }
}
