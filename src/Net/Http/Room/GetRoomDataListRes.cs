/*
 * Response carrying roomDataList, an array of RoomDataRecord entries.
 */
using Alice.Data.Room;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomDataListRes : AppResBase
	{
		public RoomDataRecord[] roomDataList;
	}
}
