using Alice.Model.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// 更新中見られてるページ表示のボタン押下イベント
    /// </summary>
    public interface IQuestJoinUpdateButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// 更新ボタン押下時のイベント
        /// </summary>
        void OnClickUpdateButton();

        /// <summary>
        /// タブボタン押下時のイベント
        /// </summary>
        void OnClickTabButton(QuestUnitTopModel.TabType tabType);
    }
}
