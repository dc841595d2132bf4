/*
 * Thread search callback; callers may omit the title argument.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsSearchThreadEventHandler : IEventSystemHandler
    {
        void OnSearchThread(string title = "");
    }
}
