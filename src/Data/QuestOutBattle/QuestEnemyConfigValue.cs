/*
 * Serializable settings listing enemy kinds, each pairing a numeric kindId with its kindName text.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    [Serializable]
    public class QuestEnemyConfigValue : StoredValueBase
    {
        public QuestEnemyKind[] kind;
    }

    [Serializable]
    public class QuestEnemyKind
    {
        public int kindId;
        public string kindName;
    }
}
