/*
 * Builds an AliceQuestAreaGroupMstModel around the given record; the repository calls Create
 * through Instance for each record it returns.
 */
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestAreaGroupMstModelFactory : AriesSingleton<AliceQuestAreaGroupMstModelFactory>
    {
        public AliceQuestAreaGroupMstModel Create(Data.Mst.AliceQuestAreaGroupMstRecord record)
        {
            return new AliceQuestAreaGroupMstModel(record);
        }
    }
}
