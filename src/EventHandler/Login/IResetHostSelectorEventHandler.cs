/*
 * Declares one parameterless callback for resetting the login host selection.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Login
{
    /// <summary>
    /// ログインホストリセットイベントハンドラ
    /// </summary>
    public interface IResetHostSelectorEventHandler : IEventSystemHandler
    {
        void OnResetHostSelect();
    }
}
