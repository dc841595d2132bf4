/*
 * An empty request and a response listing the chat fixed-message records; the request needs no
 * fields.
 */
using Alice.Data.Chat;

namespace Alice.Net.Http.Chat
{
    [MsgpackTypemap]
    public class GetFixedMessageListReq : Http.Common.AppReqBase
    {
    }

    [MsgpackTypemap]
    public class GetFixedMessageListRes : Http.Common.AppResBase
    {
        /// <summary>定型文</summary>
        public ChatFixedMessageDataRecord[] chatFixedMessageDataList;
    }
}
