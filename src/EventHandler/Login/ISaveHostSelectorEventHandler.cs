/*
 * Declares one parameterless callback for saving the selected login host.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Login
{
    /// <summary>
    /// ログインホスト保存イベントハンドラ
    /// </summary>
    public interface ISaveHostSelectorEventHandler : IEventSystemHandler
    {
        void OnSaveHostSelect();
    }
}
