/*
 * Drives the event and co-op buttons of the quest menu. SetQuestMenuView sets each button's look
 * from QuestAttentionDataModel, then picks an opened or closed animator state from the user's mini
 * tutorial progress. The open and close methods can also be called on their own to set the isOpen
 * or isClosed flag on one button's animator.
 */
using Alice.Model.QuestOutBattle;
using Alice.Model.Tutorial;
using Aries.Common;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestMenuView : MonoBehaviour
    {
        /// <summary>
        /// 共闘ボタン
        /// </summary>
        [Header("共闘ボタン")]
        [SerializeField]
        private QuestMenuUnitSetButton questMenuUnitSetButton;
        [SerializeField]
        private Animator questMenuUnitSetButtonAnimator;

        /// <summary>
        /// イベントボタン
        /// </summary>
        [Header("イベントボタン")]
        [SerializeField]
        private QuestMenuEventButton questMenuEventButton;
        [SerializeField]
        private Animator questMenuEventButtonAnimator;

        /// <summary>
        /// 画面共有
        /// </summary>
        /// <param name="questAttentionDataModel"></param>
        public void SetQuestMenuView(QuestAttentionDataModel questAttentionDataModel)
        {
            questMenuEventButton.SetQuestMenuEventButtonView(questAttentionDataModel.IsEventGuerrillaQuest);
            questMenuUnitSetButton.SetQuestMenuUnitSetButtonView(questAttentionDataModel.IsUnitQuest);
            // Tutorial progress is fetched from the repository singleton on every call, not
            // cached.
            MiniTutorialModel miniTutorialModel = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
            // A button is shown opened only when its feature is released and its release tutorial
            // is finished; if either is false, the close flag is set instead, e.g. released but
            // tutorial unfinished gives isClosed.
            if (miniTutorialModel.HasQuestEventReleased && miniTutorialModel.isQuestEventReleaseTutorialFinished)
            {
                questMenuEventButtonAnimator.SetBool("isOpened", true);
            }
            else
            {
                ExecuteQuestEventButtonCloseAnimation();
            }

            if (miniTutorialModel.HasQuestUnitReleased && miniTutorialModel.isQuestUnitReleaseTutorialFinished)
            {
                questMenuUnitSetButtonAnimator.SetBool("isOpened", true);
            }
            else
            {
                ExecuteQuestUnitButtonCloseAnimation();
            }
        }

        /// <summary>
        /// 初挑戦
        /// </summary>
        public void ExecuteQuestEventButtonOpenAnimation()
        {
            questMenuEventButtonAnimator.SetBool("isOpen", true);
        }

        /// <summary>
        /// 初挑戦
        /// </summary>
        public void ExecuteQuestUnitButtonOpenAnimation()
        {
            questMenuUnitSetButtonAnimator.SetBool("isOpen", true);
        }

        /// <summary>
        /// 直後閉じる
        /// </summary>
        public void ExecuteQuestEventButtonCloseAnimation()
        {
            questMenuEventButtonAnimator.SetBool("isClosed", true);
        }

        /// <summary>
        /// 直後閉じる
        /// </summary>
        public void ExecuteQuestUnitButtonCloseAnimation()
        {
            questMenuUnitSetButtonAnimator.SetBool("isClosed", true);
        }
    }
}
