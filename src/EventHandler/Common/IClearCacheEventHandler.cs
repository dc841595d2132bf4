/*
 * Cache clear callbacks: the button click, plus confirm and return-to-top clicks, both of which
 * take the CacheClearPopupView.
 */
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IClearCacheEventHandler : IEventSystemHandler
    {
        void OnCacheClearButtonClick();
        void OnCacheClearConfirmButtonClick(CacheClearPopupView popupView);
        void OnReturnToTopButtonClick(CacheClearPopupView popupView);
    }
}
