/*
 * Keeps the ids of event pages already seen, loaded from the Kvs singleton.
 */
using System;
using System.Collections.Generic;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    [Serializable]
    [Dump]
    public class QuestEventPageValue : StoredValueBase
    {
        public List<int> sawEventPageList;

        public QuestEventPageValue()
        {
            sawEventPageList = new List<int>();
        }

        /// <summary>
        /// Reads synchronously. When nothing is stored, it returns a new empty value rather than
        /// null and does not save it, so callers must store it themselves to keep any changes.
        /// </summary>
        public static QuestEventPageValue GetQuestEventPageValue()
        {
            var questEventPageValue = AriesSingleton<Kvs>.Instance.GetDataSync<QuestEventPageValue>();
            if (ReferenceEquals(questEventPageValue, null))
            {
                questEventPageValue = new QuestEventPageValue();
            }
            return questEventPageValue;
        }
    }
}
