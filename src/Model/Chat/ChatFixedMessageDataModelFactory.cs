/*
 * Singleton factory that wraps a chat fixed-message record in a new ChatFixedMessageDataModel, so
 * callers obtain models without constructing them directly.
 */
using Alice.Data.Chat;
using Aries.Common;

namespace Alice.Model.Chat
{
    public class ChatFixedMessageDataModelFactory : AriesSingleton<ChatFixedMessageDataModelFactory>
    {
        /// <summary>
        /// チャット定型文データモデルを生成する
        /// </summary>
        /// <param name="chatFixedMessageDataRecord">Chat fixed message data record.</param>
        public ChatFixedMessageDataModel Create(ChatFixedMessageDataRecord chatFixedMessageDataRecord)
        {
            return new ChatFixedMessageDataModel(chatFixedMessageDataRecord);
        }
    }
}
