/*
 * Request payload carrying one int, roomDataId, over AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomDetaReq : AppReqBase
	{
		public int roomDataId;
	}
}
