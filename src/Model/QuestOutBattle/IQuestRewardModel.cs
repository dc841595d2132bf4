namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// ObjectType is a plain int here, while the drop reward model uses the enum.
    /// </summary>
    public interface IQuestRewardModel {
        /// <summary>
        /// ObjectType
        /// </summary>
        int ObjectType { get; }
        /// <summary>
        /// オブジェクトID
        /// </summary>
        int ObjectId { get; }
        /// <summary>
        /// アイテム数
        /// </summary>
        int Num { get; }
    }
 }
