/*
 * Declares one parameterless callback for the copy text shown beside the account code.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    public interface ICopyEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// アカウントコードの隣のコピー文字をタップした際のイベント処理
        /// </summary>
        void OnCopyButton();
    }
}
