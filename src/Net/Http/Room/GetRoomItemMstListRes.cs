/*
 * Response carrying roomItemMstList, an array of RoomItemMstRecord entries from the Alice.Data.Mst
 * namespace.
 */
using Alice.Data.Mst;
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class GetRoomItemMstListRes : AppResBase
	{
		public RoomItemMstRecord[] roomItemMstList;
	}
}
