/*
 * Holds a battle result for experience, job experience and money. Each has a base amount, a bonus,
 * a total, and before and after values. Experience and job experience also carry levels before and
 * after, plus a level-up count.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class DefaultRewardRecord : RecordBase
    {
        /// <summary>
        /// These are public fields rather than properties, unlike most records here.
        /// </summary>
        public int exp;

        public int expBonus;

        public int expTotal;

        public int expBefore;

        public int expAfter;

        public int levelBefore;

        public int levelAfter;

        public int levelUpCount;

        public int jobExp;

        public int jobExpBonus;

        public int jobExpTotal;

        public int jobExpBefore;

        public int jobExpAfter;

        public int jobLevelBefore;

        public int jobLevelAfter;

        public int jobLevelUpCount;

        public int money;

        public int moneyBonus;

        public int moneyTotal;

        public int moneyBefore;

        public int moneyAfter;
    }
}
