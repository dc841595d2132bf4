/*
 * Response carrying a single RoomUserDataRecord in roomUserData.
 */
using Alice.Data.Room;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomUserDataRes : AppResBase
	{
		public RoomUserDataRecord roomUserData;
	}
}
