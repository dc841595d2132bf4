using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    /// <summary>
    /// ミニチュートリアル BGM変更　のイベントハンドラを定義
    /// </summary>
    public interface IMiniTutorialBgmChangeEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ミニチュートリアルの会話終了時に実行するイベントハンドラ
        /// </summary>
        void WhenBgmChangeMiniTutorialConvesationFinished();
    }
}
