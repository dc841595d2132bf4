/*
 * Button whose Execute passes the serialized cache-clear popup to the handler's return-to-top
 * click callback.
 */
using Alice.EventHandler.Common;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Option
{
    public class ReturnToTopPopupClickButton : BaseButton<IClearCacheEventHandler>
    {
        [SerializeField]
        private CacheClearPopupView popupView;

        public override void Execute(IClearCacheEventHandler controller)
        {
            controller.OnReturnToTopButtonClick(popupView);
        }
    }
}
