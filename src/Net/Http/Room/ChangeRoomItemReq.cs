/*
 * Request payload with roomItemDataId plus two int values, objectType and objectId.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class ChangeRoomItemReq : AppReqBase
	{
		public int roomItemDataId;
		public int objectType;
		public int objectId;
	}
}
