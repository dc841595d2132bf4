/*
 * Button that, when Execute runs, forwards the user id last stored by SetCondition to the master
 * migration handler; before any SetCondition call the id is 0.
 */
using UnityEngine;
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
	public class GuildMasterMigrationButton : BaseButton <IGuildMasterMigrationEventHandler>
	{
		private int migratedUserId;

		public override void Execute (IGuildMasterMigrationEventHandler controller)
		{
			controller.OnClickMasterMigration (migratedUserId);
		}

		public void SetCondition (int migratedUserId)
		{
			this.migratedUserId = migratedUserId;
		}
	}
}
