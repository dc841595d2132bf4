/*
 * Parameterless callback for opening the reply form.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsOpenReplyFormEventHandler : IEventSystemHandler
    {
        void OnOpenReplyForm();
    }
}
