/*
 * Wraps one area master record in a model without checking it, so a null record yields a model
 * whose field is null.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestAreaMstModelFactory : AriesSingleton<QuestAreaMstModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestAreaMstModel Create(QuestAreaMstRecord questAreaMstRecord)
        {
            QuestAreaMstModel questAreaMstModel = new QuestAreaMstModel(questAreaMstRecord);
            return questAreaMstModel;
        }
    }
}
