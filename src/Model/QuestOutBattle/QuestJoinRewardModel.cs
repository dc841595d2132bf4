/*
 * Wraps one stage reward record with a completion flag and a typed reward model, exposing the
 * record's object type, id and count as read-only values.
 */
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// 狩り進行報酬
    /// </summary>
    [Dump]
    public class QuestJoinRewardModel
    {
        /// <summary>
        /// The record is kept by reference, so the exposed values follow any later change to it.
        /// </summary>
        private StageNextRewardRecord stageNextRewardRecord;
    
        /// <summary>
        /// The reward model is chosen by QuestJoinRewardModelFactory from the record's object type.
        /// </summary>
        public QuestJoinRewardModel(StageNextRewardRecord stageNextRewardRecord , bool isStageRewardComplete, QuestBaseRewardModel questBaseRewardModel)
        {
            this.stageNextRewardRecord = stageNextRewardRecord;
            // The completion flag is fixed at construction and never recomputed from the record.
            this.IsComplete            = isStageRewardComplete;
    
            QuestRewardModel      = questBaseRewardModel;
        }
    
        /// <summary>
        /// クエスト報酬モデル
        /// </summary>
        public QuestBaseRewardModel QuestRewardModel { private set; get; }

        /// <summary>
        /// 達成しているかどうか
        /// </summary>
        public bool IsComplete { private set; get; }

        /// <summary>
        /// 報酬オブジェクトの形（通貨タイプやアイテム）
        /// </summary>
        public int ObjectType { get { return stageNextRewardRecord.objectType; } }

        /// <summary>
        /// 報酬オブジェクトID
        /// </summary>
        public int ObjectId { get { return stageNextRewardRecord.objectId; } }

        /// <summary>
        /// 数
        /// </summary>
        public int Num { get { return stageNextRewardRecord.num; } }

        /// <summary>
        /// 報酬が存在するかどうか
        /// </summary>
        public bool Exists { get { return stageNextRewardRecord.questStageMstId > 0;} }
    }
}
