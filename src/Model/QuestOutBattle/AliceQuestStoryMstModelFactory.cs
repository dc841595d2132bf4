/*
 * Creates an AliceQuestStoryMstModel from a record and is reached through Instance like the other
 * factories.
 */
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestStoryMstModelFactory : AriesSingleton<AliceQuestStoryMstModelFactory>
    {
        public AliceQuestStoryMstModel Create(Data.Mst.AliceQuestStoryMstRecord record)
        {
            return new AliceQuestStoryMstModel(record);
        }
    }
}
