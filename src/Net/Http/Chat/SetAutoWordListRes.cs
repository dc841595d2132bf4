/*
 * Response to an auto-word update: the resulting records plus a message string to show the user.
 */
using Alice.Data.Chat;

namespace Alice.Net.Http.Chat
{
    [MsgpackTypemap]
    public class SetAutoWordListRes : Http.Common.AppResBase
    {
        /// <summary>定型文</summary>
        public ChatAutoWordDataRecord[] chatAutoWordDataList;

        /// <summary>定型文を触った後だったらメッセージを表示する</summary>
        public string message;
    }
}
