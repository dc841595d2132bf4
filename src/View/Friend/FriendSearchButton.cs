/*
 * On click, calls the handler's ShowSearchFriendPopup with a popup name. The name comes from the
 * inspector, and SetPagePopUpName can replace it at runtime.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendSearchButton : BaseButton<IFriendSearchPopupEventHandler>
    {
        [SerializeField]
        protected string pagePopUpName = default;

        public void SetPagePopUpName(string _popupName)
        {
            pagePopUpName = _popupName;
        }

        public override void Execute(IFriendSearchPopupEventHandler controller)
        {
            controller.ShowSearchFriendPopup(pagePopUpName);
        }
    }
}
