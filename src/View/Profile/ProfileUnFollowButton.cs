/*
 * Its Execute forwards to the profile handler's OnUnFollowButtonClicked, passing no data.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
	public class ProfileUnFollowButton : BaseButton<IProfileEventHandler>
	{
		public override void Execute(IProfileEventHandler controller)
		{
			controller.OnUnFollowButtonClicked();
		}
	}
}
