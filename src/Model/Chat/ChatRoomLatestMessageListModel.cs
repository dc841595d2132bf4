/*
 * Holds the latest-message response from the chat room API in a public field that the constructor
 * sets.
 */
using Alice.Net.Http.Chat;

namespace Alice.Model.Chat
{
    public class ChatRoomLatestMessageListModel
    {
        public GetRoomLatestMessageListRes chatRoomLatestMessageList;

        public ChatRoomLatestMessageListModel(GetRoomLatestMessageListRes chatRoomLatestMessageList)
        {
            this.chatRoomLatestMessageList = chatRoomLatestMessageList;
        }
    }
}
