/*
 * Singleton factory that wraps a QuestMissionMstRecord in a QuestMissionMstModel for the mission
 * repository.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    public class QuestMissionMstModelFactory : AriesSingleton<QuestMissionMstModelFactory>
    {
        public QuestMissionMstModel Create(QuestMissionMstRecord questMissionMstRecord)
        {
            return new QuestMissionMstModel(questMissionMstRecord);
        }
    }
}
