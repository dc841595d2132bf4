/*
 * Creates a CostumeModel directly from the given master and data models, with no lookup or checks
 * on either.
 */
using Aries.Common;
using Alice.Data.Costume;
using Alice.Data.Mst;

namespace Alice.Model.Costume
{
    public class CostumeModelFactory : AriesSingleton<CostumeModelFactory>
    {
        public CostumeModel Create(CostumeMstModel costumeMstModel, CostumeDataModel costumeDataModel)
        {
            return new CostumeModel(costumeMstModel, costumeDataModel);
        }
    }
}
