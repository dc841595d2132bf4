/*
 * Creates an event reward model from a response; all conversion happens inside that model's
 * constructor.
 */
using Alice.Net.Http.GvgEvent;
using Aries.Common;

namespace Alice.Model.GvgEventReward
{
    public class GvgEventRewardModelFactory : AriesSingleton<GvgEventRewardModelFactory>
    {

        public GvgEventRewardModel Create(GetGvgEventDataRes getGvgEventDataRes)
        {
            return new GvgEventRewardModel(getGvgEventDataRes);
        }

    }
}
