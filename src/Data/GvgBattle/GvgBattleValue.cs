/*
 * Stored state of the current guild battle: the battle and both guild ids, rule, battle number and
 * finished flag.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
    [System.Serializable]
    [MsgpackTypemap]
    [DumpAttribute]
    public class GvgBattleValue : RenvaNix.Core.Local.StoredValueBase
    { 
        public int gvgDataId;
        public bool isGvgFinished;
        public int gvgRule;
        public int battleNum;
        public int ownGuildDataId;
        public int enemyGuildDataId;
        public int siegeMode;

        /// <summary>
        /// Only siegeMode is copied; every other field keeps its current value.
        /// </summary>
        public void LoadSituation(GvgBattleSituationGvgData data)
        {
           siegeMode = data.siegeMode;
        }
    }
}
