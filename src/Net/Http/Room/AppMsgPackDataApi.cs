/*
 * Declares the msgpack request bodies for selling, poster and placement calls, plus a
 * result/message reply; RoomApi fills these and posts them through AppMsgPackDataApi.Post.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Room
{
    //ルームアイテム売却
    [MsgpackTypemap]
    public class SellRoomItemReq : AppReqBase
    {
        public int roomStorageDataId;

        /// <summary>
        /// Filled from the sellNum argument of RoomApi.SellRoomItem; for example, selling 3 from a
        /// stack sends num 3.
        /// </summary>
        public int num;

    }

	//ルームアイテムにポスターを貼る
	[MsgpackTypemap]
    public class SetPosterReq : AppReqBase
    {
        public int keyRoomItemDataId;
        public int roomDataId;
        public int objectId;

    }

	//ルーム処理結果
	[MsgpackTypemap]
    public class SetRoomDataRes : AppResBase
    {
        public bool result;
        public string message;
    }
	
    //ルームアイテム設置
	[MsgpackTypemap]
    public class SetRoomItemReq : AppReqBase
    {
        public int roomStorageDataId;
        public int roomDataId;
        public int keyRoomItemDataId;
        public int positionX;
        public int positionY;
    }
}
