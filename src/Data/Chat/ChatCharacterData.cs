/*
 * Holds a single character master id, zero by default.
 */
namespace Alice.Data.Chat
{
    public class ChatCharacterData
    {
        public int characterMstId = 0;
    }
}
