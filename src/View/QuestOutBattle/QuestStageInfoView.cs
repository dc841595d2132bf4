/*
 * Fills the information panel of one quest stage row from a QuestAliceStageModel. Stage name,
 * level and stamina cost go into texts, and the first-clear reward goes to an ObjectPartView. The
 * boss detail button receives the boss models, and two helpers switch the mission and status
 * badges from the stage's progress data. The Clear and Complete badges share the first-reward
 * condition but need different stage statuses, so at most one of them is lit.
 */
using Alice.AssetBundle.QuestOutBattle;
using Alice.Config;
using Alice.ControllerExtension.QuestOutBattle;
using Alice.Model.Common;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using Aries.Common;
using Aries.Coroutines;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageInfoView : MonoBehaviour
    {
        [SerializeField]
        private Image questListBossImage;

        [SerializeField]
        private Text questStageNameValueText;

        [SerializeField]
        private Text questStageLevelValueText;

        [SerializeField]
        private Text questStageApValueText;

        [SerializeField]
        private ObjectPartView objectPartView;

        [SerializeField]
        private GameObject objectBlackImage;

        [SerializeField]
        private GameObject[] questSectionMissionOnIconImageList;

        [SerializeField]
        private GameObject questCompleteLabelImage;

        [SerializeField]
        private GameObject questClearLabelImage;

        [SerializeField]
        private QuestBossDetailPopupButton questListBossDetailButton;

        public void SetQuestStageInfoView(QuestAliceStageModel questAliceStageModel)
        {
            var questStageMstModel = questAliceStageModel.QuestStageMstModel;
            var questFirstClearRewardModel = questAliceStageModel.QuestFirstClearRewardModel;
            var questAliceStageDataModel = questAliceStageModel.QuestAliceStageDataModel;

            questStageNameValueText.text = questStageMstModel.Name;
            questStageLevelValueText.text = questStageMstModel.Level.ToString();
            questStageApValueText.text = questAliceStageModel.UseStamina.ToString();
            // The reward is configured with a count of 1 here, before Instantiate builds its image
            // further down, so SetData must stay ahead of that call.
            objectPartView.SetData(questFirstClearRewardModel.ObjectType, questFirstClearRewardModel.ObjectId, 1);
            SetClearIcon(questAliceStageDataModel);
            SetCompleteIcon(questAliceStageDataModel);

            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
            // The boss and enemy config models are handed over so the button can open the boss
            // popup with them later.
            questListBossDetailButton.Set(questAliceStageModel.BossQuestEnemyMstModel, questAliceStageModel.QuestEnemyConfigModel);
        }

        private void SetClearIcon(QuestAliceStageDataModel questAliceStageDataModel)
        {
            //クリア済みのミッション数を取得
            questSectionMissionOnIconImageList[0].SetActive(questAliceStageDataModel.IsClearByMissionNum(0));
            // There is one icon per mission slot from 0 to 2, and each is lit when that mission is
            // cleared. The serialized list needs at least three entries or the indexing throws.
            questSectionMissionOnIconImageList[1].SetActive(questAliceStageDataModel.IsClearByMissionNum(1));
            questSectionMissionOnIconImageList[2].SetActive(questAliceStageDataModel.IsClearByMissionNum(2));

            // Both conditions are required: a Clear status without the first reward taken leaves
            // the badge off.
            if (questAliceStageDataModel.HasGotFirstReward && questAliceStageDataModel.StageStatus == QuestStageStatueType.Clear)
            {
                //報酬を獲得したかつクリアの場合はClearアイコンだけ点灯
                questClearLabelImage.SetActive(true);
            }
            else
            {
                //上記に当てはまらない場合は消灯
                questClearLabelImage.SetActive(false);
            }
        }

        private void SetCompleteIcon(QuestAliceStageDataModel questAliceStageDataModel)
        {
            // The Complete badge and the black cover over the row are switched together, so they
            // are always on or off as a pair.
            if (questAliceStageDataModel.HasGotFirstReward && questAliceStageDataModel.StageStatus == QuestStageStatueType.Complete)
            {
                //報酬を獲得したかつコンプリートの場合はCompleteアイコン、Blackゲームオブジェクト点灯
                questCompleteLabelImage.SetActive(true);
                objectBlackImage.SetActive(true);
            }
            else
            {
                //上記に当てはまらない場合は消灯
                questCompleteLabelImage.SetActive(false);
                objectBlackImage.SetActive(false);
            }
        }
    }
}
