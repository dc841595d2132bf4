/*
 * Its Execute forwards to the profile handler's OnUserTitleSelectButtonClicked, passing no data.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
	public class UserTitleSelectButton : BaseButton<IProfileEventHandler>
	{
		public override void Execute(IProfileEventHandler controller)
		{
			controller.OnUserTitleSelectButtonClicked();
		}
	}
}
