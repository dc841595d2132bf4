/*
 * Receives the id whose replies are to be shown.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsShowReplyEventHandler : IEventSystemHandler
    {
        void OnShowReply(int id);
    }
}
