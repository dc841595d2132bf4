/*
 * Turns enemy reward records into enemy reward models, either singly or as lists, and can also
 * return the list typed to the drop reward interface.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Item;
using RenvaNix;
using Aries.Common;
using RenvaNix.Util;

namespace Alice.Model.QuestOutBattle
{
    public class QuestEnemyRewardModelFactory : AriesSingleton<QuestEnemyRewardModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestEnemyRewardModel Create(EnemyRewardRecord enemyRewardRecord)
        {
            QuestEnemyRewardModel questEnemyRewardModel = new QuestEnemyRewardModel(enemyRewardRecord);
            return questEnemyRewardModel;
        }

        public List<QuestEnemyRewardModel> CreateList(EnemyRewardRecord[] enemyRewardRecordList)
        {
            List<QuestEnemyRewardModel> questEnemyRewardModelList = new List<QuestEnemyRewardModel>();

            // A null or empty array gives a new empty list rather than null, so callers can
            // enumerate the result directly.
            if (RenvaNix.Util.CollectionUtil.IsNullOrEmpty(enemyRewardRecordList))
            {
                return questEnemyRewardModelList;
            }

            // Builds one model per record in array order, passing any null element to Create
            // unchanged.
            foreach (EnemyRewardRecord enemyRewardRecord in enemyRewardRecordList)
            {
                questEnemyRewardModelList.Add(Create(enemyRewardRecord));
            }

            return questEnemyRewardModelList;
        }

        public List<IQuestDropRewardModel> CreateIList(EnemyRewardRecord[] enemyRewardRecordList)
        {
            List<QuestEnemyRewardModel> questEnemyRewardModelList =
                CreateList(enemyRewardRecordList);

            // Reuses CreateList and casts each element with as, keeping the count and order; the
            // result is a new list.
            return questEnemyRewardModelList.Select((QuestEnemyRewardModel model) => model as IQuestDropRewardModel).ToList();
        }
    }
}
