using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    /// <summary>
    /// B軸ミニチュートリアルのボタン押下時のイベントハンドラを定義
    /// </summary>
    public interface IMiniTutorialBButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ボタンが押された時に実行する
        /// </summary>
        void OnMiniTutorialBButtonClicked();
    }
}
