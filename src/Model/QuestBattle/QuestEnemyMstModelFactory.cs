/*
 * Builds an enemy model and never leaves it without a record: a missing record is logged as a
 * warning and replaced by a new empty record.
 */
using Alice.Data.Mst;
using Alice.Model.Card;
using Aries.Common;
using UnityEngine;

namespace Alice.Model.QuestBattle
{
    public class QuestEnemyMstModelFactory : AriesSingleton<QuestEnemyMstModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestEnemyMstModel Create(QuestEnemyMstRecord questEnemyMstRecord)
        {
            if (questEnemyMstRecord == null)
            {
                Debug.LogWarning("QuestEnemyMstが空。マスター不備の可能性。");
                // After this substitution, every getter returns whatever a freshly constructed
                // record holds instead of throwing.
                questEnemyMstRecord = new QuestEnemyMstRecord();
            }

            QuestEnemyMstModel model = new QuestEnemyMstModel(questEnemyMstRecord);

            return model;
        }
    }
}
