/*
 * Receives a reply request as an id plus a DateDirection value.
 */
using Alice.Net.Http.Bbs;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsGetReplyEventHandler : IEventSystemHandler
    {
        void OnGetReply(int id, DateDirection type);
    }
}
