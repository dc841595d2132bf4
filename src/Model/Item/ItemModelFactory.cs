/*
 * Builds an ItemModel from either record of the pair, querying the local store by itemMstId for
 * the other record.
 */
using System.Linq;
using Alice.Data.Item;
using Alice.Data.Mst;
using Aries.Common;
using Alice.Net.Http.Item;
using RenvaNix.Core.Local;

namespace Alice.Model.Item
{
    public class ItemModelFactory : AriesSingleton<ItemModelFactory>
    {
        public ItemModel Create( ItemDataRecord itemDataRecord )
        {
            // The data record must not be null, since its itemMstId is read; a missing master
            // gives a model with a null master record.
            var itemMstRecord = Rdb.Instance.GetDataSync<ItemMstRecord>( r => r.itemMstId == itemDataRecord.itemMstId ).FirstOrDefault();

            return new ItemModel( itemDataRecord, itemMstRecord );
        }

        public ItemModel Create( ItemMstRecord itemMstRecord )
        {
            // No held record yields null, which ItemModel reports as Count 0.
            var itemDataRecord = Rdb.Instance.GetDataSync<ItemDataRecord>( r => r.itemMstId == itemMstRecord.itemMstId ).FirstOrDefault();

            return new ItemModel( itemDataRecord, itemMstRecord );
        }
    }
}
