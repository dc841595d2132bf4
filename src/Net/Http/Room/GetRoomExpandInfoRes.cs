/*
 * Response pairing an ExpandRoomRecord in expandRoom with an ExpandStorageRecord in expandStorage.
 */
using Alice.Data.Room;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomExpandInfoRes : AppResBase
	{
		public ExpandRoomRecord expandRoom;
		public ExpandStorageRecord expandStorage;
	}
}
