/*
 * Handles one row of the quest stage list. Initialize binds the stage to the select button and
 * sets the view mode. When the stage cannot be played, it shows a not-open overlay with the
 * stage's message. It then fills both the information view and the mission view, of which
 * SetQuestStageMenuView keeps only one active.
 */
using Alice.Model.QuestOutBattle;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageMenuParts : EnhancedScrollerCellView
    {
        //ミッション表示
        [SerializeField]
        private GameObject objMissionListView;
        [SerializeField]
        private QuestMissionListView questMissionListView;

        //インフォメーション表示
        [SerializeField]
        private GameObject objQuestStageInfoView;
        [SerializeField]
        private QuestStageInfoView questStageInfoView;

        [SerializeField]
        private LayoutElement layoutElement;

        [SerializeField]
        private QuestSelectStageButton questSelectStageButton;

        [SerializeField]
        private GameObject notOpenQuestBg;

        [SerializeField]
        private Text notOpenQuestText;

        public void Initialize(QuestAliceStageModel questAliceStageModel, bool isStageInfo)
        {
            questSelectStageButton.SetQuestStageMstId(questAliceStageModel);

            //デフォルトではインフォメーションを表示する。
            SetDefaultDisplay();
            // The mode passed from the list decides which of the two views stays active.
            SetQuestStageMenuView(isStageInfo);

            //挑戦可能なクエストならクエストインフォメーションを表示する
            if (questAliceStageModel.CanPlayStage)
            {
                notOpenQuestBg.SetActive(false);
            }
            else
            {
                notOpenQuestBg.SetActive(true);
                // The message is read only for stages that cannot be played.
                notOpenQuestText.text = questAliceStageModel.QuestInPossibleStageModel.Message;
            }

            questStageInfoView.SetQuestStageInfoView(questAliceStageModel);
            //回収数の表示
            questMissionListView.SetData(questAliceStageModel);
        }

        private void SetDefaultDisplay()
        {
            objQuestStageInfoView.SetActive(true);
            objMissionListView.SetActive(false);
        }

        public void SetQuestStageMenuView(bool isStageInfo)
        {
            objMissionListView.SetActive(isStageInfo);
            objQuestStageInfoView.SetActive(!isStageInfo);
        }

        public float CheckObjectHeight()
        {
            // The list reads this for cell size and scroll position, so the LayoutElement's
            // preferred height defines the row height.
            return layoutElement.preferredHeight;
        }
    }
}
