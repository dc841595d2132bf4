using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    /// <summary>
    /// A軸ミニチュートリアルのボタン押下時のイベントハンドラを定義
    /// </summary>
    public interface IMiniTutorialAButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ボタンが押された時に実行する
        /// </summary>
        void OnMiniTutorialAButtonClicked();
    }
}
