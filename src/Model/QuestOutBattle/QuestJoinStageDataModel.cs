/*
 * Keeps one joinable stage row together with its optional join restriction row and its job role
 * count row. Getters read straight from those records without adjusting values. The constructor
 * decides joinability once: a restriction row with any positive terms type makes the stage not
 * joinable. An absent restriction or count row is replaced by an empty record, so those getters
 * never read from null.
 */
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// 狩りステージデータ
    /// データとしてそのまま保持する。入力値の調整などは行わない
    /// </summary>
    public class QuestJoinStageDataModel
    {
        /// <summary>
        /// Required; every stage getter reads from it, so a null record makes those getters throw.
        /// </summary>
        private UnitQuestStageListRecord     unitQuestStageListRecord;
        /// <summary>
        /// The empty record stays in place unless a restriction row with a positive terms type is
        /// given.
        /// </summary>
        private InPossibleUnitQuestStageRecord     inPossibleUnitQuestStageListRecord = new InPossibleUnitQuestStageRecord();
        private JobRoleTypeNumRecord jobRoleTypeNumRecord         = new JobRoleTypeNumRecord();
        /// <summary>
        /// Defaults to joinable and is cleared only in the constructor.
        /// </summary>
        private bool                    isJoin                       = true;
    
        public QuestJoinStageDataModel(UnitQuestStageListRecord unitQuestStageListRecord, InPossibleUnitQuestStageRecord inPossibleUnitQuestStageListRecord, JobRoleTypeNumRecord jobRoleTypeNumRecord)
        {
            this.unitQuestStageListRecord     = unitQuestStageListRecord;
            
            // A null restriction row leaves the stage joinable.
            if (inPossibleUnitQuestStageListRecord != null)
            {
                // A row whose three terms types are all 0 or less is ignored; e.g. termsType1 = 0,
                // termsType2 = 0, termsType3 = 0 keeps isJoin true and TermsType1 reading from the
                // empty record.
                if (inPossibleUnitQuestStageListRecord.termsType1 > 0 
                    || inPossibleUnitQuestStageListRecord.termsType2 > 0 
                    || inPossibleUnitQuestStageListRecord.termsType3 > 0)
                {
                    this.inPossibleUnitQuestStageListRecord = inPossibleUnitQuestStageListRecord;
                    this.isJoin                             = false;
                }
            }
    
            // A null count row keeps the empty record, so the weapon count getters read from it.
            if (jobRoleTypeNumRecord != null) {
                this.jobRoleTypeNumRecord = jobRoleTypeNumRecord;
            }
        }
    
        /// <summary>
        /// 挑戦回数
        /// </summary>
        public int BattleNum { get { return unitQuestStageListRecord.battleNum; } }

        public int QuestDataId { get { return unitQuestStageListRecord.questDataId; } }
        
        public int QuestMapMstId { get { return unitQuestStageListRecord.questMapMstId; } }

        public int QuestAreaMstId { get { return unitQuestStageListRecord.questAreaMstId; } }

        public int QuestStageMstId { get { return unitQuestStageListRecord.questStageMstId; } }

        public int QuestLevel { get { return unitQuestStageListRecord.questLevel; } }

        public int QuestUseStamina { get { return unitQuestStageListRecord.questUseStamina; } }

        public int UserId { get { return unitQuestStageListRecord.userId; } }

        public int CharacterMstId { get { return unitQuestStageListRecord.characterMstId; } }

        public string Name { get { return unitQuestStageListRecord.name; } }

        public int Level { get { return unitQuestStageListRecord.level; } }

        public int JobRoleType { get { return unitQuestStageListRecord.jobRoleType; } }

        public int JoinNum { get { return unitQuestStageListRecord.joinNum; } }

        public int RemainTime { get { return unitQuestStageListRecord.remainTime; } }

        public int StageBossEnemyId { get { return unitQuestStageListRecord.stageBossEnemyId; } }

        public string StageBossResourceName { get { return unitQuestStageListRecord.stageBossResourceName; } }

        public string StageBossIconResourceName { get { return unitQuestStageListRecord.stageBossIconResourceName; } }

        public string StageBossAssetBundleName { get { return unitQuestStageListRecord.stageBossAssetBundleName; } }

        public int StageBossAttribute { get { return unitQuestStageListRecord.stageBossAttribute; } }

        /// <summary>
        /// 狩りに参加できない条件
        /// </summary>
        public int TermsType1 { get { return inPossibleUnitQuestStageListRecord.termsType1; } }
        /// <summary>
        /// When the stage is joinable, this and the other terms getters read the empty record
        /// rather than the row passed in.
        /// </summary>
        public int TermsType2 { get { return inPossibleUnitQuestStageListRecord.termsType2; } }
        public int TermsType3 { get { return inPossibleUnitQuestStageListRecord.termsType3; } }
        
        /// <summary>
        /// Job role counts for the stage, one getter per weapon type.
        /// </summary>
        public int Instrument { get { return jobRoleTypeNumRecord.instrument; } }
        public int Grimoire { get { return jobRoleTypeNumRecord.grimoire; } }
        public int Stick { get { return jobRoleTypeNumRecord.stick; } }
        public int Sword { get { return jobRoleTypeNumRecord.sword; } }
        public int Hammer { get { return jobRoleTypeNumRecord.hammer; } }
        public int Gun { get { return jobRoleTypeNumRecord.gun; } }
        public int Spear { get { return jobRoleTypeNumRecord.spear; } }
        
        /// <summary>
        /// 参加できるステージかどうか
        /// </summary>
        public bool IsJoin { get { return isJoin; } }
    }
}
