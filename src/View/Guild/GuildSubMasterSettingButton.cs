/*
 * Button that passes the user id and the isSetting flag from SetCondition to
 * OnClickSubMasterSetting when Execute runs; until SetCondition is called they are 0 and false.
 */
using UnityEngine;
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
	public class GuildSubMasterSettingButton : BaseButton <IGuildSubMasterSettingEventHandler>
	{
		private int settingUserId;
		private bool isSetting;

		public override void Execute (IGuildSubMasterSettingEventHandler controller)
		{
			controller.OnClickSubMasterSetting (settingUserId, isSetting);
		}

		public void SetCondition (int settingUserId, bool isSetting)
		{
			this.settingUserId = settingUserId;
			this.isSetting = isSetting;
		}
	}
}
