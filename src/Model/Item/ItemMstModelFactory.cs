/*
 * Wraps an item master record in an ItemMstModel, mapping null to null so that lookups that miss
 * return a null model.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Item {
    public class ItemMstModelFactory : AriesSingleton<ItemMstModelFactory>
    {
        public ItemMstModel Create( ItemMstRecord itemMstRecord ) {
            if ( itemMstRecord == null ) {
                return null;
            }

            return new ItemMstModel( itemMstRecord );
        }
    }
}
