/*
 * Previous and next arrow click callbacks for a pager.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IPagerEventHandler : IEventSystemHandler
    {
        void OnPagerPrevArrowClicked();

        void OnPagerNextArrowClicked();
    }
}
