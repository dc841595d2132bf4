/*
 * Holds one mission complete reward as an object type, object id and count, plus an isNew flag; it
 * is data only.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：QuestMissionCompleteRewardRecord
    // 物語(Quest)/クエスト攻略メニュー系の画面にて使用
    public class QuestMissionCompleteRewardRecord : RecordBase
    {
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        public bool isNew { get; set; }
    }
}
