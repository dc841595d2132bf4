/*
 * Button whose Execute calls the withdrawal handler's OnClickWithdrawal with no arguments, so it
 * needs no setup.
 */
using UnityEngine;
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
	public class GuildMemberListWithdrawalButton : BaseButton <IGuildMemberWithdrawalEventHandler>
	{
		public override void Execute (IGuildMemberWithdrawalEventHandler controller)
		{
			controller.OnClickWithdrawal ();
		}
	}
}
