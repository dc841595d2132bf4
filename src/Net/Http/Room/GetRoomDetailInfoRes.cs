/*
 * Response carrying a single RoomDetailRecord in roomDetailInfo.
 */
using Alice.Data.Room;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomDetailInfoRes : AppResBase
	{
		public RoomDetailRecord roomDetailInfo;
	}
}
