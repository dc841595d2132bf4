/*
 * Request body with three auto-properties: targetUserId, relationship (a string) and relationShip
 * (a string array). Each constructor sets exactly one of them, or none for the parameterless one,
 * and leaves the rest at 0 or null.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.RelationShip
{
	[MsgpackTypemap]
	public class RelationShipDataListReq : AppReqBase
	{
		public int targetUserId
		{
			get;
			set;
		}
		public string relationship
		{
			get;
			set;
		}
		public string[] relationShip
		{
			get;
			set;
		}
		public RelationShipDataListReq()
		{
		}
		public RelationShipDataListReq(int targetUserId)
		{
			this.targetUserId = targetUserId;
		}
		public RelationShipDataListReq(string relationship)
		{
			this.relationship = relationship;
		}
		public RelationShipDataListReq(string[] relaitonShip)
		{
			this.relationShip = relaitonShip;
		}
	}
}
