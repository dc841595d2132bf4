/*
 * Records whether one mission, given by its master id, is cleared, alongside a stage master id.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：QuestMissionRecord
    // 物語(Quest)/クエスト攻略メニュー系の画面にて使用
    public class QuestMissionRecord : RecordBase
    {
        public int questStageMstId { get; set; }
        public int questMissionMstId { get; set; }
        public bool isClear { get; set; }
    }
}
