/*
 * Singleton factory that returns null for a null record, so the model's empty-record fallback is
 * never reached through this path.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class StampNextRewardModelFactory : AriesSingleton<StampNextRewardModelFactory>
    {
        public StampNextRewardModel Create(StampNextRewardRecord stampNextRewardRecord)
        {
            if (stampNextRewardRecord == null) return null;

            return new StampNextRewardModel(stampNextRewardRecord);
        }
    }
}
