/*
 * Response carrying a single int, targetUserId, over the AppResBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.RelationShip
{
	[MsgpackTypemap]
	public class RelationShipTargetIdRes : AppResBase
	{
		public int targetUserId;
	}
}
