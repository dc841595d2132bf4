/*
 * One row of an event's battle list: the event, which battle number, the guild battle id, and for
 * each side, guild A and guild B, its id, name, ranking, total guild point and master. Fields come
 * in A/B pairs, so a change to one side's field has a matching field on the other side.
 */
namespace Alice.Data.GvgEvent
{
    public class GvgEventBattleListRecord : RenvaNix.Core.Local.RecordBase
    {
        public int gvgEventId { get; set; } // ギルド頂上決戦イベントID
        public int battleNum { get; set; } // 何戦目か
        public int gvgDataId { get; set; } // GVGEID

        public int guildDataIdA { get; set; } // ギルドAギルドID
        public int guildDataIdB { get; set; } // ギルドBギルドID

        public string guildNameA { get; set; } // ギルドAギルド名
        public string guildNameB { get; set; } // ギルドBギルド名

        public int rankingA { get; set; } // ギルドA順位
        public int rankingB { get; set; } // ギルドB順位

        /// <summary>
        /// Held as long here, while GvgEventSelectionScheduleRecord holds guild points as int.
        /// </summary>
        public long totalGuildPointA { get; set; } // ギルドAギルドポイント
        public long totalGuildPointB { get; set; } // ギルドBギルドポイント

        public int guildMasterUserIdA { get; set; } // ギルドAギルドマスターのユーザーID
        public int guildMasterUserIdB { get; set; } // ギルドBギルドマスターのユーザーID

        public string guildMasterNameA { get; set; } // ギルドAギルドマスター名
        public string guildMasterNameB { get; set; } // ギルドBギルドマスター名
    }
}
