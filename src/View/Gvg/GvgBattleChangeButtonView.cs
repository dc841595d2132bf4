/*
 * Button inside a popup that reports its userId as a party order change, then asks the base
 * controller to hide that popup with the callback stored by SetAction.
 */
using System;
using Alice.Controller.Common;
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;

namespace Alice.View.Gvg
{
    public class GvgBattleChangeButtonView : BaseButton<IGvgBattleUiEventHandler>
    {
        public int userId;
        private PopupView popupView;
        private Action action;

        private void Start()
        {
            // The search starts at the parent, so the popup found is either the parent itself or
            // one of its ancestors.
            popupView = transform.parent.GetComponentInParent<PopupView>();
        }

        public void SetAction(Action action)
        {
            this.action = action;
        }

        public void SetAction(int objectId, Action<int> action)
        {
            this.action = () => action(objectId);
        }

        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            controller.OnPartySequenceChange(userId);
            BaseController.Instance.OnHidePopup(popupView, action, null);
        }
    }
}
