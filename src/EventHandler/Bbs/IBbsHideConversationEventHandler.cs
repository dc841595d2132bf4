/*
 * Parameterless callback for hiding the conversation.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsHideConversationEventHandler : IEventSystemHandler
    {
        void OnHideConversation();
    }
}
