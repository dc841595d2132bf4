/*
 * Master table row for an ultimate battle ranking reward: for an event, ranking type and rank, the
 * reward object and count, keyed by its own id.
 */
namespace Alice.Data.GvgEvent
{
    public class GvgUltimateRankingRewardMstList : RenvaNix.Core.Local.RecordBase
    {
        [SQLite4Unity3d.PrimaryKey]
        public int gvgUltimateRankingRewardMstId { get; set; } // ギルド頂上決戦本戦ランキング報酬マスターID
        public int gvgEventId { get; set; } // ギルド頂上決戦イベントID
        public int rankingType { get; set; } // ランキングタイプ
        public int ranking { get; set; } // 順位
        public int objectType { get; set; } // 報酬タイプ
        public int objectId { get; set; } // 報酬ID
        public int num { get; set; } // 報酬個数
    }
}
