/*
 * Its Execute forwards to the profile handler's OnUnBlockButtonClicked, passing no data.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
	public class ProfileUnBlockButton : BaseButton<IProfileEventHandler>
	{
		public override void Execute(IProfileEventHandler controller)
		{
			controller.OnUnBlockButtonClicked();
		}
	}
}
