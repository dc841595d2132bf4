/*
 * Stored value holding one autoMode integer, zero by default.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
    [Serializable]
    public class QuestBattleLastAiModeValue : StoredValueBase
    {
        public int autoMode;
    }
}
