/*
 * Holds one chat auto-word data record in a public field that the constructor sets.
 */
using Alice.Data.Chat;

namespace Alice.Model.Chat
{
    public class ChatAutoWordDataModel
    {
        public ChatAutoWordDataRecord chatAutoWordData;

        public ChatAutoWordDataModel(ChatAutoWordDataRecord chatAutoWordData)
        {
            this.chatAutoWordData = chatAutoWordData;
        }
    }
}
