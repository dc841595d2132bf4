/*
 * Response combining one RoomUserDataRecord with arrays of room detail, room data and room item
 * records.
 */
using Alice.Data.Room;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomInfoRes : AppResBase
	{
		public RoomUserDataRecord roomUserData;
		public RoomDetailRecord[] roomDetailInfoList;
		public RoomDataRecord[] roomDataList;
		public RoomItemDataRecord[] roomItemDataList;
	}
}
