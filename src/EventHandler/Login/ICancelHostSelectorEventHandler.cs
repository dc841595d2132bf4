/*
 * Declares one parameterless callback for cancelling the login host selection.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Login
{
    /// <summary>
    /// ログインホスト選択キャンセルイベントハンドラ
    /// </summary>
    public interface ICancelHostSelectorEventHandler : IEventSystemHandler
    {
        void OnCancelHostSelect();
    }
}
