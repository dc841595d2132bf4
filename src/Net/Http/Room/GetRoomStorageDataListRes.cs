/*
 * Response carrying roomStorageDataList, an array of RoomStorageDataRecord entries.
 */
using Alice.Data.Room;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomStorageDataListRes : AppResBase
	{
		public RoomStorageDataRecord[] roomStorageDataList;
	}
}
