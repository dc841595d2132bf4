/*
 * Holds one round reward, tied to a stage reward master id, as object type, object id, count and
 * an isNew flag.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：StageRoundRewardRecord
    // 物語(Quest)を出た後のステージ攻略メニュー系画面にて使用
    // 周回報酬
    public class StageRoundRewardRecord : RecordBase
    {
        public int questStageRewardMstId { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        public bool isNew { get; set; }
    }
}
