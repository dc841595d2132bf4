/*
 * Request and response pair: the request names one user, and the response gives the id of the
 * one-to-one room with that user.
 */
namespace Alice.Net.Http.Chat
{
    /// <summary>
    /// ユーザー対ユーザーの一対一のチャット上にいるかを確認する
    /// </summary>
    [MsgpackTypemap]
    public class GetDirectRoomContactReq : Http.Common.AppReqBase
    {
        public int addUserId;
    }

    [MsgpackTypemap]
    public class GetDirectRoomContactRes : Http.Common.AppResBase
    {
        /// <summary>roomId</summary>
        public int roomId;
    }
}
