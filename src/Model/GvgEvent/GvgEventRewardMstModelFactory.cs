/*
 * Wraps a reward-data response in a GvgEventRewardMstModel. GvgEventRewardMstModelRepository calls
 * it from the API success callback.
 */
using Alice.Data.GvgEvent;
using Alice.Net.Http.GvgEvent;
using Aries.Common;

namespace Alice.Model.GvgEvent
{
    public class GvgEventRewardMstModelFactory : AriesSingleton<GvgEventRewardMstModelFactory>
    {
        public GvgEventRewardMstModel Create(GetGvgEventRewardDataRes getGvgEventRewardDataRes)
        {
            return new GvgEventRewardMstModel(getGvgEventRewardDataRes);
        }
    }
}
