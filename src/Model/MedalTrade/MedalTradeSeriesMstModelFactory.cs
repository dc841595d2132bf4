/*
 * Wraps a given series record in a new MedalTradeSeriesMstModel; the series repository calls it
 * per record.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.MedalTrade
{
    public class MedalTradeSeriesMstModelFactory : AriesSingleton<MedalTradeSeriesMstModelFactory>
    {
        public MedalTradeSeriesMstModel Create (MedalTradeSeriesMstRecord medalTradeSeriesMstRecord) {
            return new MedalTradeSeriesMstModel (medalTradeSeriesMstRecord); 
        }
    }
}
