using Alice.Controller.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// クエストアニメーションイベントコールバックハンドラ
    /// </summary>
    public interface IQuestOutBattleAnimationEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// Newリリース時のアニメーション終了時
        /// </summary>
        void OnFinishNewRelease(QuestAreaMenuEffectViewType viewType);
    }
}
