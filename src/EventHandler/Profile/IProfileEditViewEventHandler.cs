using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィール編集画面遷移イベント
    /// </summary>
    public interface IProfileEditViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// プロフィール編集画面遷移ボタン
        /// </summary>
        void OnEditViewProfile();
    }
}
