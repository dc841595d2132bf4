/*
 * Singleton factory that wraps a QuestRankupResultDataRecord in a QuestRankupResultDataModel,
 * passing the record through unchanged.
 */
using Aries.Common;
using Boomlagoon.JSON;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRankupResultDataModelFactory : AriesSingleton<QuestRankupResultDataModelFactory>
    {
        public QuestRankupResultDataModel Create(QuestRankupResultDataRecord questRankupResultDataRecord)
        {
            return new QuestRankupResultDataModel(questRankupResultDataRecord);
        }
    }
}
