/*
 * Singleton factory that wraps a user quest data record in a UserQuestDataModel without checking
 * it.
 */
using Aries.Common;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class UserQuestDataModelFactory : AriesSingleton<UserQuestDataModelFactory>
    {
        public UserQuestDataModel Create(UserQuestDataRecord userQuestDataRecord)
        {
            return new UserQuestDataModel(userQuestDataRecord);
        }
    }
}
