/*
 * Creates an AliceQuestAreaMstModel from a record; AliceQuestAreaMstModelRepository calls it for
 * each record it reads.
 */
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestAreaMstModelFactory : AriesSingleton<AliceQuestAreaMstModelFactory>
    {
        public AliceQuestAreaMstModel Create(Data.Mst.AliceQuestAreaMstRecord record)
        {
            return new AliceQuestAreaMstModel(record);
        }
    }
}
