using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// Type is an ObjectType here, but IQuestRewardModel exposes ObjectType as a plain int.
    /// </summary>
    public interface IQuestDropRewardModel
    {
        /// <summary>
        /// ObjectType
        /// </summary>
        ObjectType Type { get; }
        /// <summary>
        /// オブジェクトID
        /// </summary>
        int ObjectId { get; }
        /// <summary>
        /// アイテム数
        /// </summary>
        int Num { get; }
        /// <summary>
        /// 宝箱種別
        /// </summary>
        int TreasureBoxType { get; }
        /// <summary>
        /// New表示
        /// </summary>
        bool isNew { get; }
    }
}
