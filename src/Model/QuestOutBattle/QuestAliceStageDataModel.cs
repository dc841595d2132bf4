/*
 * Wraps one stage's list record, its mission list, an optional campaign record and an
 * InPossibleUnitQuestStageRecord as a read-only view for the quest screens outside battle. Every
 * property reads straight through to one of the held objects, so later changes to those objects
 * show up in the model. The campaign record may be null, so ExistsCampaign must be checked before
 * the campaign getters are used. The InPossibleUnitQuestStageRecord falls back to an empty
 * instance, so its getters always have an object to read.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    [DumpAttribute]
    public class QuestAliceStageDataModel
    {
        /// <summary>
        /// Starts as a fresh instance, so the TermsType getters never dereference null when the
        /// constructor receives null for this record.
        /// </summary>
        private InPossibleUnitQuestStageRecord allInPossible =
                                               new InPossibleUnitQuestStageRecord();
                                               
        /// <summary>
        /// Backs most getters with no null check, so the constructor must receive a non-null
        /// record.
        /// </summary>
        private StageListRecord stageListRecord;

        /// <summary>
        /// Indexed by mission position from zero in IsClearByMissionNum.
        /// </summary>
        private List<QuestMissionRecord> questMissionList;

        /// <summary>
        /// Null means the stage has no campaign; see ExistsCampaign.
        /// </summary>
        private CampaignListRecord campaignListRecord;
        
        public QuestAliceStageDataModel(
                         StageListRecord stageListRecord,
                         List<QuestMissionRecord> questMissionList,
                         CampaignListRecord campaignListRecord,
                         InPossibleUnitQuestStageRecord allInPossible)
        {
            this.stageListRecord = stageListRecord;
            this.questMissionList = questMissionList;
            this.campaignListRecord = campaignListRecord;
            // Only a non-null argument replaces the instance created in the field initializer.
            if (allInPossible != null)
            {
                this.allInPossible = allInPossible;
            }
        }
        /// <summary>
        /// Id {get;set;}
        /// </summary>
        public int QuestAreaMstId
        {
            get { return stageListRecord.questAreaMstId; }
        }

        /// <summary>
        /// Id {get;set;}
        /// </summary>
        public int QuestStageMstId
        {
            get
            {
                return stageListRecord.questStageMstId;
            }
        }

        /// <summary>
        /// 状態
        /// 
        ///     enum
        ///     {
        ///         notOpen
        ///         notyet
        ///         complete
        ///     }
        /// </summary>
        public QuestStageStatueType StageStatus
        {
            get
            {
                // The raw int is cast without validation, so a stored value outside the enum comes
                // through as that number.
                return (QuestStageStatueType)
                       stageListRecord.stageStatus;
            }
        }

        /// <summary>
        /// Id {get;set;}
        /// </summary>
        public int StageBossEnemyId { get { return stageListRecord.stageBossEnemyId; } }

        /// <summary>
        /// ステージボスのリソース名 {get;set;}
        /// </summary>
        public string StageBossResourceName
        {
            get
            { return stageListRecord.stageBossResourceName; }
        }

        /// <summary>
        /// ステージボスのアイコンリソース名 {get;set;}
        /// </summary>
        public string StageBossIconResourceName
        {
            get { return stageListRecord.stageBossIconResourceName; }
        }

        public string StageBossAssetBundleName
        {
            get { return stageListRecord.stageBossAssetBundleName; }
        }

        /// <summary>
        /// エンティティ属性 Fire = 0, Water = 1, Wind = 2, Light = 3, Dark = 4 {get;set;}
        /// </summary>
        public int StageBossAttribute
        {
            get { return stageListRecord.stageBossAttribute; }
        }

        /// <summary>
        /// 初回クリアで もらえるオブジェクトタイプ (キャラ, アイテム, カレ) {get;set;}
        /// </summary>
        public int ClearRewardObjectType
        {
            get { return stageListRecord.clearRewardObjectType; }
        }

        /// <summary>
        /// 初回クリアで もらえるオブジェクトId  (キャラけものMstId,アイテムマスタID, カレMstId) {get;set;}
        /// </summary>
        public int ClearRewardObjectId { get { return stageListRecord.clearRewardObjectId; } }

        /// <summary>
        /// もらえるオブジェクトの個数 {get;set;}
        /// </summary>
        public int ClearRewardNum { get { return stageListRecord.clearRewardNum; } }

        /// <summary>
        /// ステージのレベル {get;set;}
        /// </summary>
        public int QuestLevel { get { return stageListRecord.questLevel; } }

        /// <summary>
        /// 消費スタミナ {get;set;}
        /// </summary>
        public int QuestUseStamina
        {
            get { return stageListRecord.questUseStamina; }
        }

        /// <summary>
        /// 初回報酬を受け取っているかどうかのフラグ {get;set;}
        /// </summary>
        public bool HasGotFirstReward
        {
            get { return stageListRecord.hasGotFirstReward; }
        }

        /// <summary>
        /// キャンペーンがあるかどうか
        /// </summary>
        public bool ExistsCampaign
        {
            get
            {
                // The four campaign getters below read campaignListRecord directly and throw
                // NullReferenceException when this is false, so callers check this first.
                return !(campaignListRecord == null);
            }
        }

        /// <summary>
        /// キャンペーンタイプ
        /// </summary>
        public int CampaignType
        {
            get
            {
                return campaignListRecord.campaignType;
            }
        }

        /// <summary>
        /// キャンペーン値
        /// </summary>
        public int CampaignValue
        {
            get
            {
                return campaignListRecord.campaignValue;
            }
        }

        /// <summary>
        /// 残り時間
        /// </summary>
        public int RemainTime
        {
            get { return campaignListRecord.remainTime; }
        }

        /// <summary>
        /// 日毎キャンペーンの終了時間
        /// </summary>
        public System.DateTime EverydayEndTime
        {
            get { return campaignListRecord.everydayEndTime; }
        }

        /// <summary>
        /// 悩みタイプ１（000100010)
        /// </summary>
        public int TermsType1
        {
            get
            {
                // When the constructor got null, this and the other TermsType getters read from
                // the fresh record made in the field initializer.
                return allInPossible.termsType1;
            }
        }

        /// <summary>
        /// 悩みタイプ２(000100020)
        /// </summary>
        public int TermsType2
        {
            get
            {
                return allInPossible.termsType2;
            }
        }

        /// <summary>
        /// 悩みタイプ３(00010003)
        /// </summary>
        public int TermsType3
        {
            get
            {
                return allInPossible.termsType3;
            }
        }

        /// <summary>
        /// 悩みタイプ４
        /// </summary>
        public long TermsType4
        {
            get
            {
                return allInPossible.termsType4;
            }
        }

        /// <summary>
        /// 第n分目のミッションをクリアしたか
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool IsClearByMissionNum(int num)
        {
            // Counts from zero: with three missions, num 2 reads the third entry, and num 3 or
            // more returns false instead of throwing. num must not be negative, because the list
            // indexer would throw.
            if (num >= questMissionList.Count)
            {
                return false;
            }
            return questMissionList[num].isClear;
        }
    }
}
