/*
 * Receives the id and number of a conversation to show.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsShowConversationEventHandler : IEventSystemHandler
    {
        void OnShowConversation(int id, int number);
    }
}
