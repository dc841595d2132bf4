/*
 * Button that hands the guild id and user id stored by SetCondition to the remove handler's
 * OnClickRemove when Execute runs; both are 0 until SetCondition is called.
 */
using UnityEngine;
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
	public class GuildMemberListRemoveButton : BaseButton <IGuildMemberRemoveEventHandler>
	{
		private int guildDataId;
		private int removeUserId;

		public override void Execute (IGuildMemberRemoveEventHandler controller)
		{
			controller.OnClickRemove (guildDataId, removeUserId);
		}

		public void SetCondition (int guildDataId, int removeUserId)
		{
			this.guildDataId = guildDataId;
			this.removeUserId = removeUserId;
		}
	}
}
