/*
 * Wraps a given record in a new MedalTradeMstModel; the repository calls it once per record.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.MedalTrade
{
    public class MedalTradeMstModelFactory : AriesSingleton<MedalTradeMstModelFactory>
    {
        public MedalTradeMstModel Create (MedalTradeMstRecord medalTradeMstRecord) {
            return new MedalTradeMstModel (medalTradeMstRecord); 
        }
    }
}
