/*
 * Response carrying roomItemDataList, an array of RoomItemDataRecord entries.
 */
using Alice.Data.Room;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomItemDataListRes : AppResBase
	{
		public RoomItemDataRecord[] roomItemDataList;
	}
}
