/*
 * Response that returns the list of chat auto-word records.
 */
using Alice.Data.Chat;

namespace Alice.Net.Http.Chat
{
    [MsgpackTypemap]
    public class GetAutoWordListRes : Http.Common.AppResBase
    {
        /// <summary>定型文</summary>
        public ChatAutoWordDataRecord[] chatAutoWordDataList;
    }
}
