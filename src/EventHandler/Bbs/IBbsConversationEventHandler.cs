/*
 * Receives an id and a number for a conversation request.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsConversationEventHandler : IEventSystemHandler
    {
        void OnConversation(int id, int number);
    }
}
