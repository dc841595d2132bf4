/*
 * Describes one bonus a card gives: bonus type, item id, the bonus amount and the amount at full
 * limit break as floats, and display strings for the title, item name and count.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class QuestUnitCardBonusRewardRecord : RecordBase
    {
        public int cardUniqueId { get; set; }
        public int bonusType { get; set; }
        public int itemMstId { get; set; }
        public float addBonus { get; set; }
        public float addWhenMaxLimitBreak { get; set; }
        public string bonusTitle { get; set; }
        public string bonusItemName { get; set; }
        public string bonusItemNumName { get; set; }
    }
}
