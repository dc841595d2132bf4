/*
 * Wraps an item shop count record in a model; the record is passed through as given, even when
 * null.
 */
using Aries.Common;

using Alice.Data.Shop;

namespace Alice.Model.Shop
{
    public class ItemShopCountDataModelFactory : AriesSingleton<ItemShopCountDataModelFactory>
    {
        public ItemShopCountDataModelFactory()
        {
        }

        public ItemShopCountDataModel Create(ItemShopCountDataRecord itemShopCountDataRecord)
        {
            return new ItemShopCountDataModel(itemShopCountDataRecord);
        }
    }
}
