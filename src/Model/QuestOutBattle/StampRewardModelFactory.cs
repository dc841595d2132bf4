/*
 * Singleton factory that wraps stamp reward records in models, singly or as a list kept in array
 * order.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class StampRewardModelFactory : AriesSingleton<StampRewardModelFactory>
    {
        public List<StampRewardModel> Create(StampRewardRecord[] stampRewardRecordList)
        {
            var list = new List<StampRewardModel>();
            // A null array gives an empty list, not null. Null elements are still wrapped, and
            // their models throw when read.
            if (stampRewardRecordList == null) return list;

            foreach (var record in stampRewardRecordList)
            {
                var model = Create(record);
                list.Add(model);
            }

            return list;
        }

        public StampRewardModel Create(StampRewardRecord stampRewardRecord)
        {
            return new StampRewardModel(stampRewardRecord);
        }
    }
}
