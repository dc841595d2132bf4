/*
 * Singleton factory that wraps unit card bonus reward records in models, either one at a time or
 * as a list kept in array order.
 */
using System.Collections.Generic;
using Aries.Common;
using Alice.Data.QuestOutBattle;
using RenvaNix.Util;

namespace Alice.Model.QuestOutBattle
{
    public class QuestUnitCardBonusRewardModelFactory : AriesSingleton<QuestUnitCardBonusRewardModelFactory>
    {
        public QuestUnitCardBonusRewardModel Create(QuestUnitCardBonusRewardRecord questUnitCardBonusRewardRecord)
        {
            return new QuestUnitCardBonusRewardModel(questUnitCardBonusRewardRecord);
        }

        public List<QuestUnitCardBonusRewardModel> CreateList(QuestUnitCardBonusRewardRecord[] questUnitCardBonusRewardRecordList)
        {
            var modelList = new List<QuestUnitCardBonusRewardModel>();

            // A null or empty array yields a new empty list rather than null, so the result can be
            // iterated directly; null elements inside the array are still wrapped.
            if (questUnitCardBonusRewardRecordList == null || questUnitCardBonusRewardRecordList.Length == 0) return modelList;

            foreach (var record in questUnitCardBonusRewardRecordList)
            {
                modelList.Add(Create(record));
            }

            return modelList;
        }
    }
}
