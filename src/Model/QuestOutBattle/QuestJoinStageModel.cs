/*
 * Pairs one stage data model with the master data it refers to: map, area, stage and boss enemy,
 * plus the enemy config. It builds display texts from them. Values are stored as given and not
 * adjusted.
 */
using Alice.Config;
using Alice.Model.Config;
using Alice.Model.QuestBattle;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// 狩りステージモデル
    /// データとしてそのまま保持する。入力値の調整などは行わない
    /// </summary>
    public class QuestJoinStageModel
    {
        public QuestJoinStageModel(QuestJoinStageDataModel questJoinStageDataModel, AliceQuestMapMstModel aliceQuestMapMstModel, AliceQuestAreaMstModel aliceQuestAreaMstModel, QuestStageMstModel questStageMstModel, QuestEnemyMstModel bossQuestEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel)
        {
            this.QuestJoinStageDataModel   = questJoinStageDataModel;
            this.AliceQuestMapMstModel     = aliceQuestMapMstModel;
            this.AliceQuestAreaMstModel    = aliceQuestAreaMstModel;
            this.QuestStageMstModel        = questStageMstModel;
            this.BossQuestEnemyMstModel    = bossQuestEnemyMstModel;
            this.QuestEnemyConfigModel     = questEnemyConfigModel;
        }
    
        /// <summary>
        /// 狩りステージデータモデル
        /// </summary>
        public QuestJoinStageDataModel QuestJoinStageDataModel { private set; get; }
    
        /// <summary>
        /// マップリストモデル
        /// </summary>
        public AliceQuestMapMstModel AliceQuestMapMstModel { private set; get; }
    
        /// <summary>
        /// エリアリストモデル
        /// </summary>
        public AliceQuestAreaMstModel AliceQuestAreaMstModel { private set; get; }
    
        /// <summary>
        /// ステージリストモデル
        /// </summary>
        public QuestStageMstModel QuestStageMstModel { private set; get; }

        /// <summary>
        /// ボス情報モデル
        /// </summary>
        public QuestEnemyMstModel BossQuestEnemyMstModel { private set; get; }

        /// <summary>
        /// 敵設定
        /// </summary>
        public QuestEnemyConfigModel QuestEnemyConfigModel { private set; get; }
    
        /// <summary>
        /// エリア・ステージ名
        /// </summary>
        public string StageName { get { return AliceQuestAreaMstModel.Name + "　" + QuestStageMstModel.Name; } }

        /// <summary>
        /// 参加できないステージの場合は、その理由を返す
        /// </summary>
        public string getNotJoinText()
        {
            // Stays empty when no terms type is positive, so callers can test for an empty string.
            string notJoinText = string.Empty;

            // Only the first match is reported. The clear condition wins over rank, and rank wins
            // over total power; e.g. TermsType1 = 5 and TermsType2 = 3000 reports only the rank
            // text with 5.
            if (QuestJoinStageDataModel.TermsType3 > 0) {
                // This message shows this stage's own area and stage names rather than the terms
                // value.
                notJoinText = string.Format(QuestOutBattleDefine.joinNotTextAsNotReachedClear, AliceQuestAreaMstModel.Name, QuestStageMstModel.Name);
            } else if (QuestJoinStageDataModel.TermsType1 > 0) {
                notJoinText = string.Format(QuestOutBattleDefine.joinNotTextNotReachedRank, QuestJoinStageDataModel.TermsType1);
            } else if (QuestJoinStageDataModel.TermsType2 > 0) {
                notJoinText = string.Format(QuestOutBattleDefine.joinNotTextNotReachedTotalPower, QuestJoinStageDataModel.TermsType2);
            }
            
            return notJoinText;
        }
    }
}
