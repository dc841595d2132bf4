using System.Diagnostics.CodeAnalysis;

namespace Alice.Config.QuestBattle
{
    /// <summary>
    /// クエスト遊び場面の宝箱種別
    /// </summary>
    public enum QuestRewardType: int
    {
        /// <summary> 銅宝箱 </summary>
        Bronze = 1,
        /// <summary> 銀宝箱 </summary>
        Silver = 2,
        /// <summary> 金宝箱 </summary>
        Gold = 3,
    }

}
