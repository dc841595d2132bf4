/*
 * Reads quest scenario master records from Rdb and returns them as models built by the factory:
 * all of them, those for one stage, or those for one scenario id. No result is materialized, so
 * filtering and model creation run when the caller enumerates.
 */
using System.Collections.Generic;
using System.Linq;

using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestScenarioMstModelRepository : AriesSingleton<AliceQuestScenarioMstModelRepository>
    {
        public IEnumerable<AliceQuestScenarioMstModel> GetAll()
        {
            var records = Rdb.Instance.GetDataSync<AliceQuestScenarioMstRecord>();
            return records.Select(record => AliceQuestScenarioMstModelFactory.Instance.Create(record));
        }

        public IEnumerable<AliceQuestScenarioMstModel> GetByQuestStageMstId(int questStageMstId)
        {
            var all = Rdb.Instance.GetDataSync<AliceQuestScenarioMstRecord>()
                               .Where(record => record.questStageMstId == questStageMstId);
            
            return all.Select(record => AliceQuestScenarioMstModelFactory.Instance.Create(record));
        }

        /// <summary>
        /// Returns a sequence rather than one model, so rows sharing a scenario id all come back,
        /// and an unknown id gives an empty sequence.
        /// </summary>
        public IEnumerable<AliceQuestScenarioMstModel> GetByQuestScenarioMstId(int questScenarioMstId)
        {
            var all = Rdb.Instance.GetDataSync<AliceQuestScenarioMstRecord>()
                .Where(record => record.questScenarioMstId == questScenarioMstId);

            return all.Select(record => AliceQuestScenarioMstModelFactory.Instance.Create(record));
        }
    }
}
