/*
 * Singleton factory that wraps a QuestResultDataRecord in a QuestResultDataModel, passing it
 * through unchanged.
 */
using Aries.Common;
using Boomlagoon.JSON;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultDataModelFactory : AriesSingleton<QuestResultDataModelFactory>
    {
        public QuestResultDataModel Create(QuestResultDataRecord resultData)
        {
            return new QuestResultDataModel(resultData);
        }
    }
}
