/*
 * Master table row for an event reward selected by battle result, giving the reward object and
 * count, keyed by its own id.
 */
namespace Alice.Data.GvgEvent
{
    public class GvgUltimateRewardMstList : RenvaNix.Core.Local.RecordBase
    {
        [SQLite4Unity3d.PrimaryKey]
        public int gvgUltimateRewardMstId { get; set; } // ギルド頂上決戦イベント報酬マスターID
        public int gvgEventId { get; set; } // ギルド頂上決戦イベントID
        public int result { get; set; } // 戦闘結果（勝敗報酬か順位報酬か判定）
        public int objectType { get; set; } // 報酬タイプ
        public int objectId { get; set; } // 報酬ID
        public int num { get; set; } // 報酬個数
    }
}
