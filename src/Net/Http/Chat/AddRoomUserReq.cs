/*
 * Request body that adds the users in addUserIdList to the room roomId.
 */
namespace Alice.Net.Http.Chat
{
    [MsgpackTypemap]
    public class AddRoomUserReq : Http.Common.AppReqBase
    {
        /// <summary>ルームのID</summary>
        public int roomId;

        public int[] addUserIdList;
    }
}
