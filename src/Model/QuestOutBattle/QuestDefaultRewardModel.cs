/*
 * Gives a read-only view over a default reward record covering three tracks: character experience
 * and level, job experience and level, and money. Each track exposes base, bonus and total amounts
 * plus before and after values, and the two level tracks also expose a level-up count. Every
 * property returns the stored field, and nothing is computed here.
 */
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// QuestDefaultRewardModel
    /// </summary>
    public class QuestDefaultRewardModel
    {
        /// <summary>
        /// Not checked for null, and every getter dereferences it.
        /// </summary>
        private DefaultRewardRecord defaultRewardRecord;

        public QuestDefaultRewardModel(DefaultRewardRecord defaultRewardRecord)
        {
            this.defaultRewardRecord = defaultRewardRecord;
        }

        public int Exp
        {
            get
            {
                return defaultRewardRecord.exp;
            }
        }

        public int ExpBonus
        {
            get
            {
                return defaultRewardRecord.expBonus;
            }
        }

        public int ExpTotal
        {
            get
            {
                // Taken from the record rather than computed, so nothing here guarantees it equals
                // Exp plus ExpBonus.
                return defaultRewardRecord.expTotal;
            }
        }

        public int ExpBefore
        {
            get
            {
                return defaultRewardRecord.expBefore;
            }
        }

        public int ExpAfter
        {
            get
            {
                return defaultRewardRecord.expAfter;
            }
        }

        public int LevelBefore
        {
            get
            {
                return defaultRewardRecord.levelBefore;
            }
        }

        public int LevelAfter
        {
            get
            {
                return defaultRewardRecord.levelAfter;
            }
        }

        public int LevelUpCount
        {
            get
            {
                // Also stored in the record, not derived from LevelAfter minus LevelBefore.
                return defaultRewardRecord.levelUpCount;
            }
        }

        public int JobExp
        {
            get
            {
                return defaultRewardRecord.jobExp;
            }
        }

        public int JobExpBonus
        {
            get
            {
                return defaultRewardRecord.jobExpBonus;
            }
        }

        public int JobExpTotal
        {
            get
            {
                // Follows the same pattern as the character track, with the total coming from the
                // record.
                return defaultRewardRecord.jobExpTotal;
            }
        }

        public int JobExpBefore
        {
            get
            {
                return defaultRewardRecord.jobExpBefore;
            }
        }

        public int JobExpAfter
        {
            get
            {
                return defaultRewardRecord.jobExpAfter;
            }
        }

        public int JobLevelBefore
        {
            get
            {
                return defaultRewardRecord.jobLevelBefore;
            }
        }

        public int JobLevelAfter
        {
            get
            {
                return defaultRewardRecord.jobLevelAfter;
            }
        }

        public int JobLevelUpCount
        {
            get
            {
                return defaultRewardRecord.jobLevelUpCount;
            }
        }

        public int Money
        {
            get
            {
                return defaultRewardRecord.money;
            }
        }

        public int MoneyBonus
        {
            get
            {
                return defaultRewardRecord.moneyBonus;
            }
        }

        public int MoneyTotal
        {
            get
            {
                // Money uses the same base, bonus, total, before and after layout but has no level
                // fields.
                return defaultRewardRecord.moneyTotal;
            }
        }

        public int MoneyBefore
        {
            get
            {
                return defaultRewardRecord.moneyBefore;
            }
        }

        public int MoneyAfter
        {
            get
            {
                return defaultRewardRecord.moneyAfter;
            }
        }
    }
}
