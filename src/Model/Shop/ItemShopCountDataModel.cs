/*
 * Holds an item shop count record in a public field with no accessors; callers read the record
 * directly.
 */
using Aries.Common;

using Alice.Data.Shop;

namespace Alice.Model.Shop
{
    public class ItemShopCountDataModel
    {
        /// <summary>
        /// This can be null when the model wraps a failed lookup, which IsRecordAvailable checks
        /// for.
        /// </summary>
        public ItemShopCountDataRecord itemShopCountDataRecord;

        public ItemShopCountDataModel(ItemShopCountDataRecord itemShopCountDataRecord)
        {
            this.itemShopCountDataRecord = itemShopCountDataRecord;
        }
    }
}
