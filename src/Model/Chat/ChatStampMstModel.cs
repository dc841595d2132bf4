/*
 * Holds one chat stamp master record in a public field that the constructor sets.
 */
using Alice.Data.Mst;

namespace Alice.Model.Chat
{
    public class ChatStampMstModel
    {
        public ChatStampMstRecord chatStampMstRecord;

        public ChatStampMstModel(ChatStampMstRecord chatStampMstRecord)
        {
            this.chatStampMstRecord = chatStampMstRecord;
        }
    }
}
