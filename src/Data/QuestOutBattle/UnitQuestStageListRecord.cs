/*
 * Holds one row of the unit quest stage list. The stage side covers battle number, quest data,
 * map, area and stage ids, quest level, stamina cost and boss data. The user side covers the
 * joining user's id, character, name, level and role, plus the join count and the remaining time.
 * It is data only.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：UnitQuestStageListRecord
    // 並肩作戦設定系画面にて使用
    public class UnitQuestStageListRecord : RecordBase
    {
        public int battleNum { get; set; }
        public int questDataId { get; set; }
        public int questMapMstId { get; set; }
        public int questAreaMstId { get; set; }
        public int questStageMstId { get; set; }
        public int questLevel { get; set; }
        public int questUseStamina { get; set; }
        // 参加ユーザ
        public int userId { get; set; }
        public int characterMstId { get; set; }
        public string name { get; set; }
        public int level { get; set; }
        public int jobRoleType { get; set; }
        // プレイヤー参加人数
        public int joinNum { get; set; }
        // 挑戦可能時間
        public int remainTime { get; set; }
        public int stageBossEnemyId { get; set; }
        // ボス　リソースネーム
        public string stageBossResourceName { get; set; }
        // ボスアイコン　リソースネーム
        public string stageBossIconResourceName { get; set; }
        // ボス　AssetBundle
        public string stageBossAssetBundleName { get; set; }
        // ボス 属性
        public int stageBossAttribute { get; set; }
    }
}
