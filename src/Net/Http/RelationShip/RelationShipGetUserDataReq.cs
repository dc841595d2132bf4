/*
 * Request body that exposes playerId as an auto-property, set by its only constructor.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.RelationShip
{
	[MsgpackTypemap]
	public class RelationShipGetUserDataReq : AppReqBase
	{
		public int playerId
		{
			get;
			set;
		}
		public RelationShipGetUserDataReq(int playerId)
		{
			this.playerId = playerId;
		}
	}
}
