/*
 * Looks up mission master data by mission id or by stage id. Each call reads the full
 * QuestMissionMstRecord table synchronously from the Rdb singleton and wraps results through
 * QuestMissionMstModelFactory.
 */
using UnityEngine;
using Aries.Common;
using Boomlagoon.JSON;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;
using Alice.Data.Mst;
using RenvaNix.Util;

namespace Alice.Model.QuestOutBattle
{
    public class QuestMissionMstModelRepository : AriesSingleton<QuestMissionMstModelRepository>
    {
        public QuestMissionMstModel GetByQuestMissionMstId(int questMissionMstId)
        {
            var questMissionRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<QuestMissionMstRecord>();
            // The first match wins; if no record has this id, Find's default value is still
            // wrapped and returned.
            var questMissionRecord = questMissionRecordList.Find(record => record.questMissionMstId == questMissionMstId);
            return AriesSingleton<QuestMissionMstModelFactory>.Instance.Create(questMissionRecord);
        }

        public List<QuestMissionMstModel> GetListByQuestStageMstId(int questStageMstId)
        {
            // The filter runs at once, so the list is built now; a stage id with no missions gives
            // an empty list rather than null.
            var questMissionRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<QuestMissionMstRecord>()
                .Where(record => record.questStageMstId == questStageMstId)
                .ToList();
            return questMissionRecordList.Select(record => AriesSingleton<QuestMissionMstModelFactory>.Instance.Create(record)).ToList();
        }
    }
}
