/*
 * Singleton factory that wraps a chat auto-word record in a new ChatAutoWordDataModel. The
 * repository calls it once for each stored record.
 */
using Alice.Data.Chat;
using Aries.Common;

namespace Alice.Model.Chat
{
    public class ChatAutoWordDataModelFactory : AriesSingleton<ChatAutoWordDataModelFactory>
    {
        /// <summary>
        /// チャット自動発言ワードデータモデルを生成する
        /// </summary>
        /// <param name="chatAutoWordDataRecord">Chat auto word data record.</param>
        public ChatAutoWordDataModel Create(ChatAutoWordDataRecord chatAutoWordDataRecord)
        {
            return new ChatAutoWordDataModel(chatAutoWordDataRecord);
        }
    }
}
