/*
 * Holds one stage list row: area and stage ids, status, and the boss's id, resource, icon and
 * asset bundle names and attribute. It also holds the clear reward, quest level, stamina cost and
 * whether the first reward was taken. It has no logic.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：StageListRecord
    // 並肩作戦設定系画面にて使用
    // ステージ目次
    public class StageListRecord : RecordBase
    {
        public int questAreaMstId { get; set; }
        public int questStageMstId { get; set; }
        public int stageStatus { get; set; }
        public int stageBossEnemyId { get; set; }
        public string stageBossResourceName { get; set; }
        public string stageBossIconResourceName { get; set; }
        public string stageBossAssetBundleName { get; set; }
        // ボス 属性
        public int stageBossAttribute { get; set; }
        public int clearRewardObjectType { get; set; }
        public int clearRewardObjectId { get; set; }
        public int clearRewardNum { get; set; }
        public int questLevel { get; set; }
        public int questUseStamina { get; set; }
        // 周回用
        public bool hasGotFirstReward { get; set; }
    }
}
