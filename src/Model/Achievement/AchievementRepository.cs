/*
 * Reads every AccomplishRecord from the local Rdb store synchronously, with a null filter
 * argument, and returns them as a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Achievement;
using RenvaNix.Core.Local;

namespace Alice.Model.Achievement
{
    public class AchievementRepository : Aries.Common.AriesSingleton<AchievementRepository>
    {
        public List<AccomplishRecord> GetAccomplishRecordList()
        {
            var list = Aries.Common.AriesSingleton<Rdb>.Instance
                .GetDataSync<AccomplishRecord>(null)
                .ToList();

            return list;
        }
    }
}
