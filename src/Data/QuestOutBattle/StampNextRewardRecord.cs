/*
 * Holds the next card stamp reward: its stage reward master id, object type, id and count, the
 * remaining count, rarity and a pickup flag.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：StampNextRewardRecord
    // ステージ選択画面(カードスタンプ)系画面にて使用
    // カードスタンプ報酬
    public class StampNextRewardRecord : RecordBase
    {
        public int questStageRewardMstId { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
        // 残り数、最大数は、任意のデータから取得
        public int remainCount { get; set; }
        public int rarity { get; set; }
        public bool pickupFlg { get; set; }
    }
}
