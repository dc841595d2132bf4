/*
 * Response carrying friendRelationshipDataRecordList, an array of RelationShipDataRecord entries.
 */
using Alice.Data.RelationShip;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.RelationShip
{
	[MsgpackTypemap]
	public class RelationShipDataListRes : AppResBase
	{
		public RelationShipDataRecord[] friendRelationshipDataRecordList;
	}
}
