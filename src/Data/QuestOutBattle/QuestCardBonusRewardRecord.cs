/*
 * Holds one reward as an object type, object id and count, plus a treasure image type and an isNew
 * flag; it has no logic.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：QuestCardBonusRewardRecord
    // 物語(Quest)/クエスト攻略メニュー系の画面にて使用
    public class QuestCardBonusRewardRecord : RecordBase
    {
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        public int treasureImageType { get; set; }
        public bool isNew { get; set; }
    }
}
