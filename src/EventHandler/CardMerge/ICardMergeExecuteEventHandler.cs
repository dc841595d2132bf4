/*
 * Card merge callbacks for executing the merge and skipping its effect.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.CardMerge
{
    public interface ICardMergeExecuteEventHandler : IEventSystemHandler
    {
        void OnExecute();
        void OnEffectSkip();
    }
}
