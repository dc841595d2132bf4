/*
 * Declares a parameterless call signalling that the result screen's bonus effects have finished
 * playing.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestResultEffectEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// クリアボーナス・グループボーナスのエフェクトの再生が、完了した時のイベント
        /// </summary>
        void OnCompleteBonusEffect();
    }
}
