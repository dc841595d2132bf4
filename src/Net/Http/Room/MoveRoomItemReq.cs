/*
 * Request payload with roomItemDataId and two int values, positionX and positionY.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Room
{
	[MsgpackTypemap]
	public class MoveRoomItemReq : AppReqBase
	{
		public int roomItemDataId;
		public int positionX;
		public int positionY;
	}
}
