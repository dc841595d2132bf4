/*
 * Stores one art per row, keyed by artMstId, with its card id and whether the guild has already
 * used it.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
    [Serializable]
    [Dump]
    [MsgpackTypemap]
    public class QuestBattleUserArtRecord : RecordBase
    {
        [PrimaryKey]
        public int artMstId { get; set; }
        public int cardMstId { get; set; }
        public bool isGuildAlreadyUsed { get; set; }
    }
}
