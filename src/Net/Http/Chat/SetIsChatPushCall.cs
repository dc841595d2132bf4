/*
 * Request that sets whether a chat push notification call is needed, paired with a response that
 * reports success as a single bool.
 */
namespace Alice.Net.Http.Chat
{ 
    /// <summary>チャットプッシュ通知の呼び出しが必要か</summary>
    [MsgpackTypemap]
    public class SetIsChatPushCallReq : Http.Common.AppReqBase
    {
        /// <summary>チャットプッシュ通知の呼び出しが必要か</summary>
        public bool isChatPushCall;
    }

    [MsgpackTypemap]
    public class SetIsChatPushCallRes : Http.Common.AppResBase
    {
        /// <summary>成功したかどうか</summary>
        public bool success;
    }
}
