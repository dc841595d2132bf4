/*
 * Holds one join reward as an object type, object id and count, plus an isNew flag; data only.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：StageJoinRewardRecord
    // 物語(Quest)を出た後のステージ攻略メニュー系画面にて使用
    //　参加報酬
    public class StageJoinRewardRecord : RecordBase
    {
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        public bool isNew { get; set; }
    }
}
