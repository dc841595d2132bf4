/*
 * Request payload that names one room item by its int roomItemDataId.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class BackStorageRoomItemReq : AppReqBase
	{
		public int roomItemDataId;
	}
}
