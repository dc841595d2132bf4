/*
 * Holds one card stamp reward: stage reward master id, object type, id and count, rarity, a pickup
 * flag and getStatus; it has no logic.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：StampRewardRecord
    // ステージ選択画面(カードスタンプ)系画面にて使用
    // カードスタンプ報酬
    public class StampRewardRecord : RecordBase
    {
        public int questStageRewardMstId { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        public int rarity { get; set; }
        public bool pickupFlg { get; set; }
        // スタンプ残数が 0 の場合に、スタンプゲット済みか否か
        public bool getStatus { get; set; }
    }
}
