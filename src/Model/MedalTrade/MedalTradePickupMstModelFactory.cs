/*
 * Wraps a given pickup record in a new MedalTradePickupMstModel; the pickup repository calls it
 * per record.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.MedalTrade
{
    public class MedalTradePickupMstModelFactory : AriesSingleton<MedalTradePickupMstModelFactory>
    {
        public MedalTradePickupMstModel Create (MedalTradePickupMstRecord medalTradePickupMstRecord) {
            return new MedalTradePickupMstModel (medalTradePickupMstRecord); 
        }
    }
}
