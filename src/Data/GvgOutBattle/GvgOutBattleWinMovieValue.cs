/*
 * Stored flag telling whether the win movie has finished.
 */
using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.GvgOutBattle
{
    [System.Serializable]
    public class GvgOutBattleWinMovieValue : RenvaNix.Core.Local.StoredValueBase
    {
        public bool isWinMovieFinished;

        /// <summary>
        /// Required because declaring the bool constructor removes the implicit parameterless one;
        /// the flag then starts false.
        /// </summary>
        public GvgOutBattleWinMovieValue()
        {
        }

        public GvgOutBattleWinMovieValue(bool isWinMovieFinished)
        {
            this.isWinMovieFinished = isWinMovieFinished;
        }
    }
}
