/*
 * Creates an AliceQuestMapMstModel from a record; AliceQuestMapMstModelRepository calls it for
 * each record it reads.
 */
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestMapMstModelFactory : AriesSingleton<AliceQuestMapMstModelFactory>
    {
        public AliceQuestMapMstModel Create(Data.Mst.AliceQuestMapMstRecord record)
        {
            return new AliceQuestMapMstModel(record);
        }
    }
}
