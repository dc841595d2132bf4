using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    /// <summary>
    /// ミニチュートリアルの会話が終わった時に発火
    /// </summary>
    public interface IMiniTutorialConversationPopupEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ミニチュートリアルの会話終了時のイベントハンドラ
        /// </summary>
        void WhenMiniTutorialConversationFinished();
    }
}
