/*
 * Holds one row of the reward list: area and stage ids, the reward's object type, id and count,
 * and its rarity; data only.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：StageRewardListRecord
    // 並肩作戦設定系画面にて使用
    // 報酬目次
    public class StageRewardListRecord : RecordBase
    {
        public int questAreaMstId { get; set; }
        public int questStageMstId { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        public int rarity { get; set; }
    }
}
