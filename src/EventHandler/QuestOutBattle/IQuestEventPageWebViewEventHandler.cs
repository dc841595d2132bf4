using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// クエストイベントページのWebViewボタン押下イベントハンドラ
    /// </summary>
    public interface IQuestEventPageWebViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// クエストイベントページのボタン押下イベント
        /// </summary>
        void OnQuestEventPageButtonClick();
    }
}
