/*
 * Singleton that builds a friend selection model from a friend list, handing the list over
 * unchanged.
 */
using System.Collections.Generic;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestFriendSelectModelFactory : AriesSingleton<QuestFriendSelectModelFactory>
    {
        public QuestFriendSelectModel Create(List<QuestFriendModel> questFriendModelList)
        {
            return new QuestFriendSelectModel(questFriendModelList);
        }
    }
}
