/*
 * Holds one chat fixed-message data record in a public field that the constructor sets.
 */
using Alice.Data.Chat;

namespace Alice.Model.Chat
{
    public class ChatFixedMessageDataModel
    {
        public ChatFixedMessageDataRecord chatFixedMessageData;

        public ChatFixedMessageDataModel(ChatFixedMessageDataRecord chatFixedMessageData)
        {
            this.chatFixedMessageData = chatFixedMessageData;
        }
    }
}
