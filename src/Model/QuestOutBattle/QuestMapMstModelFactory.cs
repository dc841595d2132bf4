/*
 * Singleton factory that wraps a QuestMapMstRecord in a QuestMapMstModel for
 * QuestMapMstModelRepository.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    public class QuestMapMstModelFactory : AriesSingleton<QuestMapMstModelFactory>
    {
        public QuestMapMstModel Create(QuestMapMstRecord questMapMstRecord)
        {
            return new QuestMapMstModel(questMapMstRecord);
        }
    }
}
