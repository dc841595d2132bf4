/*
 * Wraps a costume master record in a new CostumeMstModel; the result is never null.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.Costume
{
    public class CostumeMstModelFactory : AriesSingleton<CostumeMstModelFactory>
    {
        public CostumeMstModel Create(CostumeMstRecord costumeMstRecord)
        {
            return new CostumeMstModel(costumeMstRecord);
        }
    }
}
