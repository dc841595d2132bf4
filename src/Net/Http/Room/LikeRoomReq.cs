/*
 * Request payload carrying one int, toUserId, over the AppReqBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class LikeRoomReq : AppReqBase
	{
		public int toUserId;
	}
}
