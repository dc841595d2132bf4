/*
 * Stored tutorial quest stage id and deck id.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Login
{
    [Serializable]
    public class TutorialQuestData : RenvaNix.Core.Local.StoredValueBase
    {
        public int questStageMstId;
        public int deckDataId;

        /// <summary>
        /// Required because the two-argument constructor removes the implicit one; both ids then
        /// start at 0.
        /// </summary>
        public TutorialQuestData()
        {
            
        }

        public TutorialQuestData(int questStageMstId, int deckDataId)
        {
            this.questStageMstId = questStageMstId;
            this.deckDataId = deckDataId;
        }
    }
}
