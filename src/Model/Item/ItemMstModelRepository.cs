/*
 * Looks up item master records in the local Rdb store and wraps them through ItemMstModelFactory;
 * single lookups return null when they miss.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Alice.Net.Http.Item;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Item
{
    public class ItemMstModelRepository : AriesSingleton<ItemMstModelRepository>
    {
        public List<ItemMstModel> GetItemMstModelList()
        {
            var itemMstRecords = Rdb.Instance.GetDataSync<ItemMstRecord>();

            return itemMstRecords.Select( itemRecord =>
            {
                return ItemMstModelFactory.Instance.Create( itemRecord );
            } ).ToList();
        }

        public ItemMstModel GetByItemMstId( int itemMstId )
        {
            // List.Find returns the first match or null, and the factory passes null through as a
            // null model.
            return ItemMstModelFactory.Instance.Create( Rdb.Instance.GetDataSync<ItemMstRecord>().Find( ( record ) => record.itemMstId == itemMstId ) );
        }

        public ItemMstModel GetByEffectType( int effectType )
        {
            // If several masters share an effect type, only the first in store order is returned;
            // BoostItemModelFactory relies on this lookup.
            return ItemMstModelFactory.Instance.Create( Rdb.Instance.GetDataSync<ItemMstRecord>().Find( ( record ) => record.effectType == effectType ) );
        }

        public void DebugDeleteItemRecord()
        {
            // Clears every master record from the local store, so the lookups here find nothing
            // until the table is repopulated.
            Rdb.Instance.DeleteAll<ItemMstRecord>();
        }
    }
}
