using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    /// <summary>
    /// ミニチュートリアル クエストイベントボタンのEventHandler
    /// </summary>
    public interface IMiniTutorialQuestEventButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// クエストイベントボタンのボタンが押された時に実行する
        /// </summary>
        void WhenQuestEventButtonAnimationFinished();
    }
}
