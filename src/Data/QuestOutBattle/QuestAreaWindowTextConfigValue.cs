/*
 * Serializable settings for area window texts, nested two levels: each character entry, tagged
 * with its unique id, holds a list of texts, and each text is tagged with a map group type.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    [Serializable]
    public class QuestAreaWindowTextConfigValue : StoredValueBase
    {
        public QuestAreaWindowCharacterValue[] questAreaWindowTextList;
    }

    [Serializable]
    public class QuestAreaWindowCharacterValue
    {
        public int characterUniqueId;
        public QuestAreaWindowTextValue[] textList;
    }

    [Serializable]
    public class QuestAreaWindowTextValue
    {
        public int mapGroupType;
        public string text;
    }
}
