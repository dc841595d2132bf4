/*
 * Read-only view over one CardMergeLogDataRecord, in which each property returns a field of the
 * record unchanged. Values come in before/after pairs for the card's exp, exp percent and level.
 * The same pairs exist for skill exp and skill level in each skill category: front, back, auto,
 * quest and protector. The card and each category also have an after-only max level. Cost money,
 * medal count and a success flag complete the set. The record is kept by reference and never
 * null-checked, so a null record makes every getter throw.
 */
using Aries.Common;
using Alice.Data.CardMerge;
using Alice.Data.Mst;
using Alice.Data.Card;
using Alice.Model.Card;
using Alice.Util.Card;


namespace Alice.Model.CardMerge
{
    [Dump]
    public class CardMergeLogDataModel
    {
        /// <summary>
        /// レコード情報
        /// </summary>
        private CardMergeLogDataRecord cardMergeLogDataRecord;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cardMergeLogDataRecord">合成ログのデータレコード</param>
        public CardMergeLogDataModel(CardMergeLogDataRecord cardMergeLogDataRecord)
        {
            // Kept by reference; the model has no setters, so changes can only be made on the
            // record itself.
            this.cardMergeLogDataRecord = cardMergeLogDataRecord;
        }

        /// <summary>
        /// Percent values are handed through as stored; this class does no calculation between
        /// before and after values.
        /// </summary>
        public int BeforeExpPercent { get { return this.cardMergeLogDataRecord.beforeExpPercent; } }

        public int AfterExpPercent { get { return this.cardMergeLogDataRecord.afterExpPercent; } }

        public int BeforeExp { get { return this.cardMergeLogDataRecord.beforeExp; } }

        public int AfterExp { get { return this.cardMergeLogDataRecord.afterExp; } }

        public int BeforeLevel { get { return this.cardMergeLogDataRecord.beforeLevel; } }

        public int AfterLevel { get { return this.cardMergeLogDataRecord.afterLevel; } }

        /// <summary>
        /// Only after-merge values exist for max levels, so a change in max level cannot be read
        /// from this model.
        /// </summary>
        public int AfterMaxLevel { get { return this.cardMergeLogDataRecord.afterMaxLevel; } }

        /// <summary>
        /// Each skill category repeats the same five fields in the same order: before/after exp,
        /// before/after level and after max level.
        /// </summary>
        public int BeforeFrontSkillExp { get { return this.cardMergeLogDataRecord.beforeFrontSkillExp; } }

        public int AfterFrontSkillExp { get { return this.cardMergeLogDataRecord.afterFrontSkillExp; } }

        public int BeforeFrontSkillLevel { get { return this.cardMergeLogDataRecord.beforeFrontSkillLevel; } }

        public int AfterFrontSkillLevel { get { return this.cardMergeLogDataRecord.afterFrontSkillLevel; } }

        public int AfterFrontSkillMaxLevel { get { return this.cardMergeLogDataRecord.afterFrontSkillMaxLevel; } }

        public int BeforeBackSkillExp { get { return this.cardMergeLogDataRecord.beforeBackSkillExp; } }

        public int AfterBackSkillExp { get { return this.cardMergeLogDataRecord.afterBackSkillExp; } }

        public int BeforeBackSkillLevel { get { return this.cardMergeLogDataRecord.beforeBackSkillLevel; } }

        public int AfterBackSkillLevel { get { return this.cardMergeLogDataRecord.afterBackSkillLevel; } }

        public int AfterBackSkillMaxLevel { get { return this.cardMergeLogDataRecord.afterBackSkillMaxLevel; } }

        public int BeforeAutoSkillExp { get { return this.cardMergeLogDataRecord.beforeAutoSkillExp; } }

        public int AfterAutoSkillExp { get { return this.cardMergeLogDataRecord.afterAutoSkillExp; } }

        public int BeforeAutoSkillLevel { get { return this.cardMergeLogDataRecord.beforeAutoSkillLevel; } }

        public int AfterAutoSkillLevel { get { return this.cardMergeLogDataRecord.afterAutoSkillLevel; } }

        public int AfterAutoSkillMaxLevel { get { return this.cardMergeLogDataRecord.afterAutoSkillMaxLevel; } }

        public int BeforeQuestSkillExp { get { return this.cardMergeLogDataRecord.beforeQuestSkillExp; } }

        public int AfterQuestSkillExp { get { return this.cardMergeLogDataRecord.afterQuestSkillExp; } }

        public int BeforeQuestSkillLevel { get { return this.cardMergeLogDataRecord.beforeQuestSkillLevel; } }

        public int AfterQuestSkillLevel { get { return this.cardMergeLogDataRecord.afterQuestSkillLevel; } }

        public int AfterQuestSkillMaxLevel { get { return this.cardMergeLogDataRecord.afterQuestSkillMaxLevel; } }

        public int BeforeProtectorSkillExp { get { return this.cardMergeLogDataRecord.beforeProtectorSkillExp; } }

        public int AfterProtectorSkillExp { get { return this.cardMergeLogDataRecord.afterProtectorSkillExp; } }

        public int BeforeProtectorSkillLevel { get { return this.cardMergeLogDataRecord.beforeProtectorSkillLevel; } }

        public int AfterProtectorSkillLevel { get { return this.cardMergeLogDataRecord.afterProtectorSkillLevel; } }

        public int AfterProtectorSkillMaxLevel { get { return this.cardMergeLogDataRecord.afterProtectorSkillMaxLevel; } }

        public int CostMoney { get { return this.cardMergeLogDataRecord.costMoney; } }

        public int MedalCount { get { return this.cardMergeLogDataRecord.medalCount; } }

        /// <summary>
        /// The only bool exposed here; every other value is an int.
        /// </summary>
        public bool IsMergeGreatSuccess { get { return this.cardMergeLogDataRecord.isMergeGreatSuccess; } }
        

    }
}
