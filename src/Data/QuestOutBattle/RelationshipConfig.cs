/*
 * Holds the relationship limits: a relationship count and the maximum numbers of followers and
 * blocked users.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：RelationshipConfig
    // グローバルメニュー内フレンド系の画面にて使用
    public class RelationshipConfig : RecordBase
    {
        public int relationshipNum { get; set; }
        public int maxFollowerNum { get; set; }
        public int maxBlockNum { get; set; }
    }
}
