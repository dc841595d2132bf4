/*
 * Response holding message entries, each with the room id and type, the message content as a JSON
 * string in data, and its creation time.
 */
using System;

namespace Alice.Net.Http.Chat
{
    [MsgpackTypemap]
    public class GetRoomLatestMessageListRes : Http.Common.AppResBase
    {
        /// <summary>メッセージのリスト</summary>
        public MessageList[] messageList;
    }

    /// <summary>メッセージの情報</summary>
    public class MessageList
    {
        /// <summary>ルームid</summary>
        public int roomId;

        /// <summary>ルームタイプ</summary>
        public int roomType;

        /// <summary>jsonData</summary>
        public string data;

        /// <summary>メッセージの作成時間</summary>
        public DateTime createdTime;
    }
}
