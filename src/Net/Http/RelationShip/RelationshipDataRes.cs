/*
 * Response holding a RelationShipRecord array plus two ints, relationshipMaxNum and
 * relationshipNum.
 */
using Alice.Data.RelationShip;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.RelationShip
{
	[MsgpackTypemap]
	public class RelationshipDataRes : AppResBase
	{
		public RelationShipRecord[] relationshipDataList;
		public int relationshipMaxNum;
		public int relationshipNum;
	}
}
