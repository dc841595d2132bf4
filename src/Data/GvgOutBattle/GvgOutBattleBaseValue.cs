/*
 * Stored value keeping the id of the last guild battle.
 */
using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.GvgOutBattle
{
    [System.Serializable]
    public class GvgOutBattleBaseValue : RenvaNix.Core.Local.StoredValueBase
    {
        public int lastGvgDataId;

        /// <summary>
        /// Required because declaring the int constructor removes the implicit parameterless one;
        /// lastGvgDataId then stays 0.
        /// </summary>
        public GvgOutBattleBaseValue()
        {
        }

        public GvgOutBattleBaseValue(int lastGvgDataId)
        {
            this.lastGvgDataId = lastGvgDataId;
        }
    }
}
