/*
 * Creates an AliceQuestScenarioMstModel from a record; AliceQuestScenarioMstModelRepository calls
 * Create for every record it returns.
 */
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestScenarioMstModelFactory : AriesSingleton<AliceQuestScenarioMstModelFactory>
    {
        public AliceQuestScenarioMstModel Create(Data.Mst.AliceQuestScenarioMstRecord record)
        {
            return new AliceQuestScenarioMstModel(record);
        }
    }
}
