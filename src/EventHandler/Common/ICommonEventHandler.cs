/*
 * Receives which footer button was clicked, as a BaseController.FooterButtonType.
 */
using Alice.Controller.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface ICommonEventHandler : IEventSystemHandler
    {
        void OnClickFooterButton(BaseController.FooterButtonType footerButtonType);
    }
}
