/*
 * Wraps one card limit-break log record in a read-only model whose properties pass its fields
 * straight through. These cover money spent, skill medals used, the limit-break count and card max
 * level reached, and the before and after max levels for the front, back, auto (EX) and quest
 * (special) skill slots. The factory singleton only calls the constructor, and nothing here reads
 * or writes a store.
 */
using Alice.Data.Card;
using Aries.Common;

namespace Alice.Model.Card
{
    /// <summary>
    /// カード限界突破ログのモデル
    /// </summary>
    public class CardLimitBreakLogDataModel
    {
        /// <summary>
        /// Every property reads from this record. It is set once in the constructor and never
        /// replaced.
        /// </summary>
        CardLimitBreakLogDataRecord cardLimitBreakLogDataRecord;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cardLimitBreakLogDataRecord"></param>
        public CardLimitBreakLogDataModel(CardLimitBreakLogDataRecord cardLimitBreakLogDataRecord)
        {
            // No null check: a null record is accepted here, and each property getter then throws
            // NullReferenceException.
            this.cardLimitBreakLogDataRecord = cardLimitBreakLogDataRecord;
        }

        /// <summary>
        /// 限界突破にかかる料金
        /// </summary>
        public int CostMoney
        {
            get
            {
                // Comes straight from the record; the model adds no calculation.
                return cardLimitBreakLogDataRecord.costMoney;
            }
        }

        /// <summary>
        /// 消費したスキルメダルの枚数
        /// </summary>
        public int MedalCount
        {
            get
            {
                return cardLimitBreakLogDataRecord.medalCount;
            }
        }

        /// <summary>
        /// 限界突破後の限界突破回数
        /// </summary>
        public int AfterLimitBreakCount
        {
            get
            {
                return cardLimitBreakLogDataRecord.afterLimitBreakCount;
            }
        }

        /// <summary>
        /// 限界突破後に解放されるカードの最大レベル
        /// </summary>
        public int AfterMaxLevel
        {
            get
            {
                return cardLimitBreakLogDataRecord.afterMaxLevel;
            }
        }

        /// <summary>
        /// 前スキルカードの限界突破前の最大レベル
        /// </summary>
        public int BeforeFrontSkillMaxLevel
        {
            get
            {
                // Pairs with AfterFrontSkillMaxLevel: with 10 stored here and 15 there, the front
                // skill's cap rose by 5.
                return cardLimitBreakLogDataRecord.beforeFrontSkillMaxLevel;
            }
        }

        /// <summary>
        /// 後スキルカードの限界突破前の最大レベル
        /// </summary>
        public int BeforeBackSkillMaxLevel
        {
            get
            {
                return cardLimitBreakLogDataRecord.beforeBackSkillMaxLevel;
            }
        }

        /// <summary>
        /// EXスキルカードの限界突破前の最大レベル
        /// </summary>
        public int BeforeAutoSkillMaxLevel
        {
            get
            {
                // Each of the four skill slots has its own before and after fields, so each slot
                // can report its own change.
                return cardLimitBreakLogDataRecord.beforeAutoSkillMaxLevel;
            }
        }

        /// <summary>
        /// 特殊スキルカードの限界突破前の最大レベル
        /// </summary>
        public int BeforeQuestSkillMaxLevel
        {
            get
            {
                return cardLimitBreakLogDataRecord.beforeQuestSkillMaxLevel;
            }
        }

        /// <summary>
        /// 前スキルカードの限界突破後の最大レベル
        /// </summary>
        public int AfterFrontSkillMaxLevel
        {
            get
            {
                // Read together with BeforeFrontSkillMaxLevel to show the change for the front
                // skill.
                return cardLimitBreakLogDataRecord.afterFrontSkillMaxLevel;
            }
        }

        /// <summary>
        /// 後スキルカードの限界突破後の最大レベル
        /// </summary>
        public int AfterBackSkillMaxLevel
        {
            get
            {
                return cardLimitBreakLogDataRecord.afterBackSkillMaxLevel;
            }
        }

        /// <summary>
        /// EXスキルカードの限界突破後の最大レベル
        /// </summary>
        public int AfterAutoSkillMaxLevel
        {
            get
            {
                return cardLimitBreakLogDataRecord.afterAutoSkillMaxLevel;
            }
        }

        /// <summary>
        /// 特殊スキルカードの限界突破後の最大レベル
        /// </summary>
        public int AfterQuestSkillMaxLevel
        {
            get
            {
                // The last of the four after-levels; like the others, it is returned unchanged
                // from the record.
                return cardLimitBreakLogDataRecord.afterQuestSkillMaxLevel;
            }
        }
    }

    /// <summary>
    /// カード限界突破ログのモデルのファクトリ
    /// </summary>
    public class CardLimitBreakLogDataModelFactory : AriesSingleton<CardLimitBreakLogDataModelFactory>
    {
        /// <summary>
        /// 作成
        /// </summary>
        public CardLimitBreakLogDataModel Create(CardLimitBreakLogDataRecord cardLimitBreakLogDataRecord)
        {
            // Builds a new model on each call, so two calls with the same record give two distinct
            // objects that share that record.
            return new CardLimitBreakLogDataModel(cardLimitBreakLogDataRecord);
        }
    }
}
