/*
 * Singleton factory that wraps a chat stamp master record in a new ChatStampMstModel for the
 * repository.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Chat
{
    public class ChatStampMstModelFactory : AriesSingleton<ChatStampMstModelFactory>
    {
        /// <summary>
        /// チャットスタンプMstデータモデルを生成する
        /// </summary>
        /// <param name="chatStampMstRecord">Chat stamp mst record.</param>
        public ChatStampMstModel Create(ChatStampMstRecord chatStampMstRecord)
        {
            return new ChatStampMstModel(chatStampMstRecord);
        }
    }
}
