/*
 * Singleton factory that wraps one quest story master record in a QuestStoryMstModel, passing null
 * through unchecked.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestStoryMstModelFactory : AriesSingleton<QuestStoryMstModelFactory>
    {
        public QuestStoryMstModel Create(QuestStoryMstRecord questStoryMstRecord)
        {
            return new QuestStoryMstModel(questStoryMstRecord);
        }
    }
}
