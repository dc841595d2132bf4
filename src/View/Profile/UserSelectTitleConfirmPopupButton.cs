/*
 * Holds a title master id given through Set and passes it to
 * OnClickUserSelectTitleConfirmPopupButton on execute; without a prior Set the id is 0.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
	public class UserSelectTitleConfirmPopupButton : BaseButton<IUserTitleSelectEventHandler>
	{
		private int userTitlMstId;

		public void Set(int userTitlMstId)
		{
			this.userTitlMstId = userTitlMstId;
		}
		public override void Execute(IUserTitleSelectEventHandler controller)
		{
			controller.OnClickUserSelectTitleConfirmPopupButton(userTitlMstId);
		}
	}
}
