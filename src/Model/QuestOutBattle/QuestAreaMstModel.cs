/*
 * Holds one area master record in a public field, stored as given, with no properties of its own.
 */
using Alice.Data.Mst;
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// QuestAreaMstModel
    /// </summary>
    [Dump]
    public class QuestAreaMstModel
    {
        public QuestAreaMstRecord questAreaMstRecord;

        public QuestAreaMstModel(QuestAreaMstRecord questAreaMstRecord)
        {
        	this.questAreaMstRecord = questAreaMstRecord;
        }
    }
}
