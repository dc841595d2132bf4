/*
 * Holds the stats and assets of one quest enemy: icon, spine and other resource names, battle
 * stats such as hp, attacks and defences, int flags, and separate info* display fields.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class QuestEnemyMstRecord : CachedRecordBase
    {
        public int questEnemyMstId { get; set; }

        public string name { get; set; }

        public string iconResourceName { get; set; }

        public string spineAssetBundleName { get; set; }

        public string spineResourceName { get; set; }

        public string resourceName { get; set; }

        public string assetBundleName { get; set; }

        public string bgm { get; set; }

        /// <summary>
        /// isBoss and isRare are ints, not bools.
        /// </summary>
        public int isBoss { get; set; }

        public int isRare { get; set; }

        /// <summary>
        /// modeChangeQuestEnemyMstId names another row of this table by its questEnemyMstId. The
        /// record itself holds no logic for when a mode change happens.
        /// </summary>
        public int modeType { get; set; }

        public int modeChangeHpPercent { get; set; }

        public int modeChangeQuestEnemyMstId { get; set; }

        public int questEnemySkillSetMstId { get; set; }

        public int attribute { get; set; }

        public int attributeLevel { get; set; }

        public int kind { get; set; }

        public int kindDetail { get; set; }

        public int size { get; set; }

        public int hp { get; set; }

        public int attack { get; set; }

        public int magicAttack { get; set; }

        public int defence { get; set; }

        public int magicDefence { get; set; }

        public int actionInterval { get; set; }

        /// <summary>
        /// The info* values are kept apart from hp, attack and the other stats. Nothing here
        /// derives one from the other.
        /// </summary>
        public int infoAttack { get; set; }

        public int infoDefence { get; set; }

        public int infoMagicAttack { get; set; }

        public int infoMagicDefence { get; set; }

        public int infoAttackSpeed { get; set; }

        public int infoAttackArea { get; set; }

        public string infoDetail { get; set; }
    }
}
