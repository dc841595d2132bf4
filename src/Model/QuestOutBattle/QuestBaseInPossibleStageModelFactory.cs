/*
 * Picks which stage condition model to build from four condition values, checking them in a fixed
 * priority and using the first positive one.
 */
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestBaseInPossibleStageModelFactory : AriesSingleton<QuestBaseInPossibleStageModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestBaseInPossibleStageModel Create(
            int termsType1, 
            int termsType2, 
            int termsType3, 
            long termsType4)
        {
            // This base model is returned as is when no value is positive, giving a model with no
            // message.
            QuestBaseInPossibleStageModel questInPossibleStageModel = new QuestBaseInPossibleStageModel();

            // Priority runs 4, then 3, then 1, then 2: with termsType1 = 10 and termsType4 = 5,
            // the start time model is built and the level value is ignored.
            if (termsType4 > 0)
            {
                questInPossibleStageModel = new QuestStartTimePossibleStageModel(termsType4);
            }
            else if (termsType3 > 0)
            {
                // The value of termsType3 is only tested, not passed to this model.
                questInPossibleStageModel = new QuestStageMstIdPossibleStageModel();
            }
            else if (termsType1 > 0)
            {
                questInPossibleStageModel = new QuestLevelPossibleStageModel(termsType1);
            }
            else if (termsType2 > 0)
            {
                questInPossibleStageModel = new QuestTotalPowerPossibleStageModel(termsType2);
            }

            return questInPossibleStageModel;
        }
    }
}
