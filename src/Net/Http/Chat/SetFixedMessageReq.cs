using Alice.Data.Chat;

namespace Alice.Net.Http.Chat
{
    /// <summary>定型文設定を変える</summary>
    [MsgpackTypemap]
    public class SetFixedMessageReq : Http.Common.AppReqBase
    {
        /// <summary>定型文</summary>
        public FixedMessage[] chatFixedMessageList;
    }

    /// <summary>定型文設定を変えるレスポンス</summary>
    [MsgpackTypemap]
    public class SetFixedMessageRes : Http.Common.AppResBase
    {
        /// <summary>成功したかどうか</summary>
        public bool success;
    }
}
