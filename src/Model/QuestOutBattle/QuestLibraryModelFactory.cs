/*
 * Singleton that wraps a list of quest map models into a QuestLibraryModel without changing the
 * list.
 */
using System.Collections.Generic;
using Aries.Common;
using UniRx;

namespace Alice.Model.QuestOutBattle
{
    public class QuestLibraryModelFactory : AriesSingleton<QuestLibraryModelFactory>
    {
        public QuestLibraryModel Create(List<QuestMapModel> questMapList)
        {
            return new QuestLibraryModel(questMapList);
        }
    }
}
