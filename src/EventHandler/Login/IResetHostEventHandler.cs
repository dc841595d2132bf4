/*
 * Declares one parameterless callback for resetting the host through Unity's event system.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Login
{
    /// <summary>
    /// ホストのリセットイベントのハンドラ
    /// </summary>
    public interface IResetHostEventHandler : IEventSystemHandler
    {
        void OnResetHost();
    }
}
