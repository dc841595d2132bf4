/*
 * Parameterless callback raised for the new reply action.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsNewReplyEventHandler : IEventSystemHandler
    {
        void OnNewReply();
    }
}
