using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// AP回復ポップアップ ボタン押下時のイベント
    /// </summary>
    public interface IQuestApConfirmEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// クリーニング後回復ボタンクリック
        /// </summary>
        void OnRecoverWithCleaningButtonClicked();

        /// <summary>
        /// コイン消費→回復ボタンクリック
        /// </summary>
        void OnRecoverWithCoinButtonClicked();
    }
}
