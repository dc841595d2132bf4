/*
 * Request payload carrying one int, userId, over the AppReqBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomInfoReq : AppReqBase
	{
		public int userId;
	}
}
