/*
 * Wraps one default reward record in a model, passing the record through without a null check, so
 * a null record gives a model whose getters throw.
 */
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using RenvaNix;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestDefaultRewardModelFactory : AriesSingleton<QuestDefaultRewardModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestDefaultRewardModel Create(DefaultRewardRecord defaultRewardRecord)
        {
            QuestDefaultRewardModel questDefaultRewardModel =
                    new QuestDefaultRewardModel(defaultRewardRecord);

            return questDefaultRewardModel;
        }
    }
}
