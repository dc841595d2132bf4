/*
 * Singleton that wraps one stored map record into a QuestMapDataModel.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;
using UniRx;

namespace Alice.Model.QuestOutBattle
{
    public class QuestMapDataModelFactory : AriesSingleton<QuestMapDataModelFactory>
    {
        public QuestMapDataModel Create(MapListRecord mapListRecord)
        {
            return new QuestMapDataModel(mapListRecord);
        }
    }
}
