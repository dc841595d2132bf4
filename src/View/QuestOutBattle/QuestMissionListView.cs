/*
 * Fills a stage's mission list and its completion mark from a QuestAliceStageModel. Three mission
 * rows take the mission and clear state at indices 0, 1 and 2, then the stage status decides
 * whether the complete image shows.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestMissionListView : MonoBehaviour
    {
        [SerializeField]
        private QuestMissionList[] questMissionList;

        [SerializeField]
        private GameObject questStandbyCompleteImage;

        /// <summary>
        /// ミッションリスト設定
        /// </summary>
        /// <param name="questAliceStageModel"></param>
        public void SetData(QuestAliceStageModel questAliceStageModel)
        {
            // Exactly three rows are filled, so the serialized array needs at least three entries;
            // a null mission from GetQuestMissionMstModel is passed on, and QuestMissionList hides
            // the icon for it.
            questMissionList[0].SetMissionListDescriptionValueView(questAliceStageModel.GetQuestMissionMstModel(0), questAliceStageModel.IsClearByMissionNum(0));
            questMissionList[1].SetMissionListDescriptionValueView(questAliceStageModel.GetQuestMissionMstModel(1), questAliceStageModel.IsClearByMissionNum(1));
            questMissionList[2].SetMissionListDescriptionValueView(questAliceStageModel.GetQuestMissionMstModel(2), questAliceStageModel.IsClearByMissionNum(2));
            SetQuestStandbyCompleteView(questAliceStageModel.QuestAliceStageDataModel.StageStatus);
        }

        public void SetQuestStandbyCompleteView(QuestStageStatueType type)
        {
            if(type == QuestStageStatueType.Complete)
            {
                questStandbyCompleteImage.SetActive(true);
            }
            else
            {
                questStandbyCompleteImage.SetActive(false);
            }
        }
    }
}
