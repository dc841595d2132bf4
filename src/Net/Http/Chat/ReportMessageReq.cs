/*
 * Report request naming a message and its room with a free-text comment; the response returns only
 * an int result.
 */
namespace Alice.Net.Http.Chat
{
    /// <summary>
    /// メッセージを通報する
    /// </summary>
    [MsgpackTypemap]
    public class ReportMessageReq : Http.Common.AppReqBase
    {
        public int messageId;

        public int roomId;

        public string comment;
    }

    /// <summary>
    /// メッセージを通報する
    /// </summary>
    [MsgpackTypemap]
    public class ReportMessageRes : Http.Common.AppResBase
    {
        public int result;
    }
}
