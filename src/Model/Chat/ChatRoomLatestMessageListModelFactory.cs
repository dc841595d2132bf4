/*
 * Singleton factory that turns a room latest-message response into a
 * ChatRoomLatestMessageListModel. The repository uses it for each non-null response it receives
 * from ChatApi.
 */
using Aries.Common;
using Alice.Net.Http.Chat;

using Aries.Http;

namespace Alice.Model.Chat
{
    public class ChatRoomLatestMessageListModelFactory : AriesSingleton<ChatRoomLatestMessageListModelFactory>
    {
        /// <summary>
        /// 最新メッセージデータモデルを生成する
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="chatRoomLatestMessageListRecord">chat Room Latest MessageList record.</param>
        public ChatRoomLatestMessageListModel Create(GetRoomLatestMessageListRes chatRoomLatestMessageListRecord)
        {
            return new ChatRoomLatestMessageListModel(chatRoomLatestMessageListRecord);
        }
    }
}
