/*
 * Holds a title master id and popup given through Set and passes both to OnClickUserSetTitleButton
 * on execute; without a prior Set they are 0 and null.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
	public class UserSetTitleButton : BaseButton<IUserSetTitleEventHandler>
	{
		private int userTitlMstId;
		private PopupView popupView;

		public void Set(int userTitlMstId, PopupView popupView)
		{
			this.userTitlMstId = userTitlMstId;
			this.popupView = popupView;
		}
		public override void Execute(IUserSetTitleEventHandler controller)
		{
			controller.OnClickUserSetTitleButton(userTitlMstId, popupView);
		}
	}
}
