/*
 * Passes the name edit popup wired in the inspector to the profile handler's
 * OnUserNameOkButtonClicked when this button executes.
 */
using Alice.AssetBundle.Common;
using Alice.EventHandler.Profile;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Profile
{
	public class UserNameOkButton : BaseButton<IProfileEventHandler>
	{
		[SerializeField]
		private UserNameEditPopupParts UserNameEditPopupParts = null;

		public override void Execute(IProfileEventHandler controller)
		{
			controller.OnUserNameOkButtonClicked(this.UserNameEditPopupParts);
		}
	}
}
