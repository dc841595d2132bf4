/*
 * Its Execute forwards to the profile handler's OnWeaponButtonClicked, passing no data.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
	public class ProfileWeaponButton : BaseButton<IProfileEventHandler>
	{
		public override void Execute(IProfileEventHandler controller)
		{
			controller.OnWeaponButtonClicked();
		}
	}
}
