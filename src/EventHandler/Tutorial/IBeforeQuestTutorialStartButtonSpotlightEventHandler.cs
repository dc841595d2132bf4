using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    /// <summary>
    /// 序章クエスト Startボタンスポットライト演出のEventHandler
    /// </summary>
    public interface IBeforeQuestTutorialStartButtonSpotlightEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 序章クエスト Startボタンスポットライト演出を実行するハンドラ
        /// </summary>
        void ExecuteBeforeQuestTutorialStartButtonSpotlightEvent();
    }
}
