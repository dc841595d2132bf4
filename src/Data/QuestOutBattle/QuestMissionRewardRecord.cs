/*
 * Holds one reward of a mission, tied to it by questMissionMstId, as an object type, object id,
 * count and isNew flag.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：QuestMissionRewardRecord
    // 物語(Quest)/クエスト攻略メニュー系の画面にて使用
    public class QuestMissionRewardRecord : RecordBase
    {
        public int questMissionMstId { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        public bool isNew { get; set; }
    }
}
