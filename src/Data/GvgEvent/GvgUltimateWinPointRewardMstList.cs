/*
 * Master table row tying a win point value in an event to the reward object and count granted for
 * it, keyed by its own id.
 */
namespace Alice.Data.GvgEvent
{
    public class GvgUltimateWinPointRewardMstList : RenvaNix.Core.Local.RecordBase
    {
        [SQLite4Unity3d.PrimaryKey]
        public int gvgUltimateWinPointRewardMstId { get; set; } // ギルド頂上決戦本戦ギルド対戦勝敗報酬マスターID
        public int gvgEventId { get; set; } // ギルド頂上決戦イベントID
        public int winPoint { get; set; } // 勝利ポイント
        public int objectType { get; set; } // 報酬タイプ
        public int objectId { get; set; } // 報酬ID
        public int num { get; set; } // 報酬個数
    }
}
