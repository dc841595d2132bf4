/*
 * Button whose Execute asks the handler to show a popup, passing the popup name and target id;
 * both can be replaced at runtime through the two setters before a click.
 */
using UnityEngine;
using Alice.EventHandler.Friend;
using Alice.View.Common;
using Alice.Controller.Common;

namespace Alice.View.Friend
{
    public class FriendDeleteButton : BaseButton<IFriendDeleteButtionEventHandler>
    {
        [SerializeField]
        protected string pagePopUpName;
        [SerializeField]
        protected int targetId;

        public void SetPagePopUpName(string _popupName)
        {
            pagePopUpName = _popupName;
        }
        public void SetTargetId(int _targetId)
        {
            targetId = _targetId;
        }
        public override void Execute(IFriendDeleteButtionEventHandler controller)
        {
            controller.OnShowPopupView(pagePopUpName, targetId);
        }
    }
}
