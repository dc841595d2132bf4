using Alice.Model.Item;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// クエストブースト ボタン押下時のイベント
    /// </summary>
    public interface IQuestBoostButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// クエストボーストボタンクリック
        /// </summary>
        void OnClickQuestBoostButton(BoostItemModel boostItemModel);
    }
}
