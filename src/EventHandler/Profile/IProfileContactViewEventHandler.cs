using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィール連絡手段表示画面遷移イベント
    /// </summary>
    public interface IProfileContactViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// プロフィール連絡手段表示画面遷移ボタン
        /// </summary>
        void OnContactViewProfile();
    }
}
