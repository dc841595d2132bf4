/*
 * Describes one user art by pairing its battle record with its art master row. Most properties
 * read the master row, while cardMstId and isGuildAlreadyUsed read the battle record. Only
 * isGuildAlreadyUsed checks for a null battle record; every other property needs its source record
 * to be non-null.
 */
using Alice.Config.Battle;
using Alice.Data;
using Alice.Data.QuestBattle;
using UnityEngine;
using Alice.Data.Mst;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestBattle
{
    [Dump]
    public class QuestBattleUserArtModel
    {
        private QuestBattleUserArtRecord art;
        private ArtMstRecord artMst;
        internal QuestBattleUserArtModel(QuestBattleUserArtRecord art, ArtMstRecord artMst)
        {
            this.art = art;
            this.artMst = artMst;
        }

        public int artMstId
        {
            get { return artMst.artMstId; }
        }

        public string name
        {
            get { return artMst.name; }
        }

        public string description
        {
            get { return artMst.description; }
        }

        public int leadTime
        {
            get { return artMst.leadTime; }
        }

        public int rangeType
        {
            get { return artMst.rangeType; }
        }

        public int duration
        {
            get { return artMst.duration; }
        }

        public string resourceName
        {
            get { return artMst.resourceName; }
        }

        /// <summary>
        /// Read from the master field sp.
        /// </summary>
        public int useSp
        {
            get { return artMst.sp; }
        }
        
        public int cardMstId
        {
            get { return art.cardMstId; }
        }

        /// <summary>
        /// Returns false instead of throwing when no battle record exists, as when FindById matched
        /// nothing.
        /// </summary>
        public bool isGuildAlreadyUsed
        {
            get { return art != null && art.isGuildAlreadyUsed; }
        }
    }
}
