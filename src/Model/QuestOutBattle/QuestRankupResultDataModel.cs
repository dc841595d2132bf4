/*
 * Exposes a rank-up result as before-and-after pairs read from one QuestRankupResultDataRecord.
 * The pairs cover level, main deck card count and cost, and card counts for the weapon, protector
 * and nightmare sub decks. Each getter returns the raw field without working out a difference, so
 * callers compute changes themselves. For example, BeforeDeckCost 30 and AfterDeckCost 35 mean an
 * increase of 5.
 */
using Aries.Common;
using Boomlagoon.JSON;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRankupResultDataModel
    {
        /// <summary>
        /// Only the constructor sets this, and all twelve getters read from it.
        /// </summary>
        private QuestRankupResultDataRecord questRankupResultDataRecord;

        public QuestRankupResultDataModel(QuestRankupResultDataRecord questRankupResultDataRecord)
        {
            this.questRankupResultDataRecord = questRankupResultDataRecord;
        }

        /// <summary>
        /// No order is enforced between the pairs, so the After values are not checked against the
        /// Before values.
        /// </summary>
        public int BeforeLevel
        {
            get { return questRankupResultDataRecord.beforeLevel; }
        }

        public int AfterLevel
        {
            get { return questRankupResultDataRecord.afterLevel; }
        }

        public int BeforeDeckCardNum
        {
            get { return questRankupResultDataRecord.beforeDeckCardNum; }
        }

        public int AfterDeckCardNum
        {
            get { return questRankupResultDataRecord.afterDeckCardNum; }
        }

        public int BeforeDeckCost
        {
            get { return questRankupResultDataRecord.beforeDeckCost; }
        }

        public int AfterDeckCost
        {
            get { return questRankupResultDataRecord.afterDeckCost; }
        }

        public int BeforeWeaponSubDeckCardNum
        {
            get { return questRankupResultDataRecord.beforeWeaponSubDeckCardNum; }
        }

        public int AfterWeaponSubDeckCardNum
        {
            get { return questRankupResultDataRecord.afterWeaponSubDeckCardNum; }
        }

        public int BeforeProtectorSubDeckCardNum
        {
            get { return questRankupResultDataRecord.beforeProtectorSubDeckCardNum; }
        }

        public int AfterProtectorSubDeckCardNum
        {
            get { return questRankupResultDataRecord.afterProtectorSubDeckCardNum; }
        }

        public int BeforeNightmareSubDeckCardNum
        {
            get { return questRankupResultDataRecord.beforeNightmareSubDeckCardNum; }
        }

        public int AfterNightmareSubDeckCardNum
        {
            get { return questRankupResultDataRecord.afterNightmareSubDeckCardNum; }
        }
    }
}
