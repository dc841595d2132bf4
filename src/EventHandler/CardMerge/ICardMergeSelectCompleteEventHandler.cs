/*
 * Parameterless callback for completing the card merge selection.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.CardMerge
{
    public interface ICardMergeSelectCompleteEventHandler : IEventSystemHandler
    {
        void OnComplete();
    }
}
