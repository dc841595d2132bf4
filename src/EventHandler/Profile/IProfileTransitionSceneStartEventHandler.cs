using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィールシーン遷移ハンドラー
    /// </summary>
    public interface IProfileTransitionSceneStartEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 指定したシーンに遷移
        /// </summary>
        /// <param name="sceneName">シーン名</param>
        /// <param name="popupView">ポップアップビュー</param>
        void OnPopupTransitionSceneStart(string sceneName, PopupView popupView);
    }
}
