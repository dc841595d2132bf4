/*
 * Singleton factory that wraps a RelationshipConfig in a QuestRelationshipConfigModel, passing it
 * through unchanged.
 */
using Aries.Common;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRelationshipConfigModelFactory : AriesSingleton<QuestRelationshipConfigModelFactory>
    {
        public QuestRelationshipConfigModel Create(RelationshipConfig felationshipConfig)
        {
            return new QuestRelationshipConfigModel(felationshipConfig);
        }
    }
}
