/*
 * Wraps one unit card bonus reward record and exposes its card ID, bonus type, display item ID,
 * bonus amounts and display strings as read-only properties. Each property reads the record on
 * every access. The nested SpecialEffectBonusType enum names the values 1 and 2, while BonusType
 * itself is a raw int, so comparing the two needs a cast.
 */
namespace Alice.Model.QuestOutBattle
{
    /// <summary>ユニットカードによるボーナス報酬のモデルクラス</summary>
    [DumpAttribute]
    public class QuestUnitCardBonusRewardModel
    {
        /// <summary>
        /// Stored as passed with no null check, and every getter dereferences it.
        /// </summary>
        private Data.QuestOutBattle.QuestUnitCardBonusRewardRecord questUnitCardBonusRewardRecord;

        public QuestUnitCardBonusRewardModel(Data.QuestOutBattle.QuestUnitCardBonusRewardRecord questUnitCardBonusRewardRecord)
        {
            this.questUnitCardBonusRewardRecord = questUnitCardBonusRewardRecord;
        }

        /// <summary>カードユニークID</summary>
        public int CardUniqueId
        {
            get { return questUnitCardBonusRewardRecord.cardUniqueId; }
        }

        /// <summary>ボーナスの種別</summary>
        public int BonusType
        {
            get { return questUnitCardBonusRewardRecord.bonusType; }
        }

        /// <summary>説明文の表示に利用するアイテムマスターID</summary>
        public int ItemMstId
        {
            get { return questUnitCardBonusRewardRecord.itemMstId; }
        }

        /// <summary>ベースラインからの増加量</summary>
        public float AddBonus
        {
            get { return questUnitCardBonusRewardRecord.addBonus; }
        }

        /// <summary>Lb最大時のボーナス値</summary>
        public float AddWhenMaxLimitBreak
        {
            get { return questUnitCardBonusRewardRecord.addWhenMaxLimitBreak; }
        }

        /// <summary>ボーナスの種類を表示する文字列</summary>
        public string BonusTitle
        {
            get { return questUnitCardBonusRewardRecord.bonusTitle; }
        }

        /// <summary>ボーナス対象のアイテム名</summary>
        public string BonusItemName
        {
            get { return questUnitCardBonusRewardRecord.bonusItemName; }
        }

        /// <summary>ボーナス対象のアイテムの数量表記名</summary>
        public string BonusItemNumName
        {
            get { return questUnitCardBonusRewardRecord.bonusItemNumName; }
        }

        /// <summary>
        /// Values start at 1, so a BonusType of 0 matches neither member.
        /// </summary>
        public enum SpecialEffectBonusType
        {
            /// <summary>加算</summary>
            Addition = 1,

            /// <summary>乗算</summary>
            Multiply = 2,
        }
    }
}
