/*
 * Holds the reward of the next stage, given by its master id, as object type, id and count, with
 * an isLast flag.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：StageNextRewardRecord
    // 物語(Quest)を出た後のステージ攻略メニュー系画面にて使用
    // 次のステージの情報
    public class StageNextRewardRecord : RecordBase
    {
        public int questStageMstId { get; set; }

        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        public bool isLast { get; set; }
    }
}
