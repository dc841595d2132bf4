/*
 * Turns an AreaMapList array into QuestResultAreaMapModel objects, one for each entry, by calling
 * Create for each.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using Aries.Common;
using RenvaNix.Util;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultAreaMapModelFactory : AriesSingleton<QuestResultAreaMapModelFactory>
    {
        public QuestResultAreaMapModel Create(AreaMapList areaMap)
        {
            return new QuestResultAreaMapModel(areaMap);
        }

        public List<QuestResultAreaMapModel> CreateList(AreaMapList[] areaMapList)
        {
            var questResultAreaMapModel = new List<QuestResultAreaMapModel>();

            // A null or empty array gives an empty list rather than null, so callers can loop over
            // the result without checking it.
            if (CollectionUtil.IsNullOrEmpty(areaMapList))
            {
                return questResultAreaMapModel;
            }

            // The output keeps the array's order, one model per entry.
            foreach (var areaMap in areaMapList)
            {
                questResultAreaMapModel.Add(Create(areaMap));
            }

            return questResultAreaMapModel;
        }
    }
}
