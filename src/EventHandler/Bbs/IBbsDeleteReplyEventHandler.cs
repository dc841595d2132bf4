/*
 * Receives the id of the reply to delete.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsDeleteReplyEventHandler : IEventSystemHandler
    {
        void OnDeleteReply(int id);
    }
}
