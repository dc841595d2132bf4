/*
 * On click, calls the handler's OnFriendPassIssue with a popup name. The name comes from the
 * inspector, and SetPagePopUpName can replace it at runtime.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendPassIssueButton : BaseButton<IFriendPassIssueEventHandler>
    {
        [SerializeField]
        protected string pagePopUpName = default;

        public void SetPagePopUpName(string _popupName)
        {
            pagePopUpName = _popupName;
        }

        public override void Execute(IFriendPassIssueEventHandler controller)
        {
            controller.OnFriendPassIssue(pagePopUpName);
        }
    }
}
