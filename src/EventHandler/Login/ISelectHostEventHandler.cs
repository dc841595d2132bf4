/*
 * Declares one parameterless callback for selecting a host.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Login
{
    /// <summary>
    /// ホスト選択イベントのハンドラ
    /// </summary>
    public interface ISelectHostEventHandler : IEventSystemHandler
    {
        void OnSelectHost();
    }
}
