/*
 * Request that removes the single user removeUserId from the group room roomId.
 */
namespace Alice.Net.Http.Chat
{
    /// <summary>グループチャットからメンバーを退席させる </summary>
    [MsgpackTypemap]
    public class RemoveRoomUserReq : Http.Common.AppReqBase
    {
        /// <summary>ルームのID</summary>
        public int roomId;

        public int removeUserId;
    }
}
