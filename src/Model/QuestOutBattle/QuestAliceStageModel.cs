/*
 * Holds everything the Alice stage list shows for one stage: the stage data model plus the master
 * models for the stage, area group, missions, first-clear reward, entry conditions, boss enemy,
 * enemy config and campaign. QuestAliceStageModelFactory supplies all of them once through the
 * constructor. The properties have private setters, and no method changes them afterwards.
 * Playability, campaign presence and the stamina actually charged are derived from these stored
 * parts each time they are read.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Config;
using Alice.Model.QuestBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    ///     アリスステージ画面一覧のModel
    /// </summary>
    [Dump]
    public class QuestAliceStageModel
    {
        /// <summary>
        ///     アリスステージ画面のModelを返します
        /// </summary>
        /// <param name="questAliceStageDataModel">アリスステージ画面のModel</param>
        /// <param name="questStageMstModel">ステージのマスターModel</param>
        /// <param name="aliceQuestAreaGroupMstModel">エリアグループのマスターModel</param>
        /// <param name="questMissionMstModelList">ミッションのマスターModelのリスト</param>
        /// <param name="questFirstClearRewardModel">初回クリア報酬のModelクラス</param>
        /// <param name="questInPossibleStageModel">ステージに進めるかどうかのModel</param>
        /// <param name="bossQuestEnemyMstModel">ボスのマスターModel</param>
        /// <param name="questEnemyConfigModel">敵キャラクターのConfigModel</param>
        /// <param name="questCampaignMstModel">クエストキャンペーンのマスターModel</param>
        public QuestAliceStageModel(QuestAliceStageDataModel questAliceStageDataModel, QuestStageMstModel questStageMstModel,
            AliceQuestAreaGroupMstModel aliceQuestAreaGroupMstModel, List<QuestMissionMstModel> questMissionMstModelList,
            QuestFirstClearRewardModel questFirstClearRewardModel, QuestBaseInPossibleStageModel questInPossibleStageModel,
            QuestEnemyMstModel bossQuestEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel, QuestCampaignMstModel questCampaignMstModel)
        {
            // Stores the arguments as given, with no null checks. The campaign is null when the
            // factory finds that the data model reports no campaign. CanPlayStage and UseStamina
            // dereference their inputs without checking them.
            QuestAliceStageDataModel = questAliceStageDataModel;
            QuestStageMstModel = questStageMstModel;
            AliceQuestAreaGroupMstModel = aliceQuestAreaGroupMstModel;
            QuestMissionMstModelList = questMissionMstModelList;
            QuestFirstClearRewardModel = questFirstClearRewardModel;
            QuestInPossibleStageModel = questInPossibleStageModel;
            BossQuestEnemyMstModel = bossQuestEnemyMstModel;
            QuestEnemyConfigModel = questEnemyConfigModel;
            QuestCampaignMstModel = questCampaignMstModel;
        }

        /// <summary> クエスト画面のデータ </summary>
        public QuestAliceStageDataModel QuestAliceStageDataModel { get; private set; }

        /// <summary> 対象のステージのマスター情報 </summary>
        public QuestStageMstModel QuestStageMstModel { get; private set; }

        /// <summary>
        /// The first area-group record the factory found for the stage's area, or null when the
        /// repository returned none.
        /// </summary>
        public AliceQuestAreaGroupMstModel AliceQuestAreaGroupMstModel { get; private set; }

        /// <summary> 対象のステージミッションのマスター情報 </summary>
        public List<QuestMissionMstModel> QuestMissionMstModelList { get; private set; }

        /// <summary> 対象のステージの初回クリア報酬の情報 </summary>
        public QuestFirstClearRewardModel QuestFirstClearRewardModel { get; private set; }

        /// <summary> 対象のステージのモデル </summary>
        public QuestBaseInPossibleStageModel QuestInPossibleStageModel { get; private set; }

        /// <summary> ボスキャラのマスターModel </summary>
        public QuestEnemyMstModel BossQuestEnemyMstModel { get; private set; }

        /// <summary> 敵キャラの振り幅範囲のModel </summary>
        public QuestEnemyConfigModel QuestEnemyConfigModel { get; private set; }

        /// <summary> キャンペーン情報 </summary>
        public QuestCampaignMstModel QuestCampaignMstModel { get; private set; }

        /// <summary>
        /// ミッションのマスター情報を取得します
        /// </summary>
        /// <param name="num">ミッション番号</param>
        public QuestMissionMstModel GetQuestMissionMstModel(int num)
        {
            // num is a zero-based index into the mission list. With three missions, 0 to 2 return
            // entries and 3 or more return null. A negative num is not caught here and makes the
            // list indexer throw.
            if (num >= QuestMissionMstModelList.Count)
            {
                return null;
            }
            return QuestMissionMstModelList[num];
        }

        /// <summary>
        /// ミッションをクリアしているかどうかを返却
        /// </summary>
        /// <param name="num">ミッション番号</param>
        public bool IsClearByMissionNum(int num)
        {
            return QuestAliceStageDataModel.IsClearByMissionNum(num);
        }

        /// <summary>
        /// プレイ可能かどうか
        /// </summary>
        public bool CanPlayStage
        {
            // A stage is playable when its status is anything other than Disable and the
            // entry-condition model reports no message to show. Either condition on its own blocks
            // play.
            get { return QuestAliceStageDataModel.StageStatus != QuestStageStatueType.Disable && !QuestInPossibleStageModel.ExistsMessage; }
        }

        /// <summary> キャンペーンが存在するかどうか </summary>
        public bool ExistsCampaign
        {
            get
            {
                if (QuestCampaignMstModel == null)
                {
                    return false;
                }
                return QuestCampaignMstModel.Exists;
            }
        }

        /// <summary> 実際に使用するスタミナ (クエストの同行キャラを選んだ際に利用) </summary>
        public int UseStamina
        {
            get
            {
                var rate = 1f;
                // Only a StaminaLow campaign changes the rate. Any other campaign type, or no
                // campaign at all, charges the stage's full stamina.
                if (ExistsCampaign && QuestCampaignMstModel.CampaignType == QuestCampaign.StaminaLow)
                {
                    rate = QuestCampaignMstModel.Rate;
                }
                // The product is truncated toward zero, not rounded: with UseStamina 15 and a rate
                // of 0.5, 7.5 becomes 7.
                return (int) (QuestStageMstModel.UseStamina * rate);
            }
        }
    }
}
