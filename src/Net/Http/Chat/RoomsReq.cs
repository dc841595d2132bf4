/*
 * Response listing rooms for direct chat; each ChatRoomList entry carries the room's id, type,
 * name, master user id, last update time and one member's user info.
 */
using System;
using Aries.Common;
using Alice.Data.Chat;
using RenvaNix.Core.Local;

namespace Alice.Net.Http.Chat
{
    [MsgpackTypemap]
    public class GetRoomListToDirectChatRes : Http.Common.AppResBase
    {
        /// <summary>ルーム情報</summary>
        public ChatRoomList[] rooms;
    }

    public class ChatRoomList
    {
        /// <summary>roomId</summary>
        public int roomId;

        public int roomType;

        public string roomName;

        public int masterUserId;

        public DateTime updatedTime;

        public Aries.Chat.ChatUserInfo member;
    }
}
