/*
 * Holds one stage's status, its clear reward as object type, id and count, and whether the stage
 * rewards and the first reward are already taken. It has no logic.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：StageDataRecord
    // 物語(Quest)を出た後のステージ攻略メニュー系画面にて使用
    // ステージ情報
    public class StageDataRecord : RecordBase
    {
        public int questStageId { get; set; }
        public int stageStatus { get; set; }
        public int clearRewardObjectType { get; set; }
        public int clearRewardObjectId { get; set; }
        public int clearRewardNum { get; set; }
        public bool isStageRewardComplete { get; set; }
        public bool hasGotFirstReward { get; set; }
        // ステージ推奨戦力
        public int totalPowerThreshold { get; set; }
    }
}
