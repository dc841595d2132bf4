using Alice.Model.Character;
using Alice.Model.Item;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Job
{
    /// <summary>
    /// 限界突破の素材を選択するイベントハンドラ
    /// </summary>
    public interface IJobLimitBreakSelectionEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 限界突破
        /// </summary>
        /// <param name="popupView">ポップアップ</param>
        /// <param name="animator">アニメーター</param>
        /// <param name="characterModel">キャラクターモデル</param>
        /// <param name="itemModelLimitBreak">アイテム（限界突破素材</param>
        void OnLimitBreak(PopupView popupView, Animator animator, CharacterModel characterModel, ItemModel itemModelLimitBreak);
        
        /// <summary>
        /// キャラ限界突破スキップ
        /// </summary>
        void OnCharacterLimitBreakSkip();
    }
}
