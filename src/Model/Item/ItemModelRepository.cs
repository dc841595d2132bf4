/*
 * Produces ItemModel lists keyed on the item master table, so every master appears whether it is
 * held or not. GetAllFromCacheOrDownload refreshes item data through ItemApi before pairing the
 * records. GetAll and its filtered form GetHoldAll read only the local store.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Item;
using Alice.Data.Mst;
using Alice.Net.Http.Item;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Model.Item
{
    public class ItemModelRepository : AriesSingleton<ItemModelRepository>
    {
        public IEnumerator GetAllFromCacheOrDownload( System.Action<List<ItemModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null )
        {
            // The master list is read once, before the request; only item data is reread after the
            // response.
            var itemMstRecordList = Rdb.Instance.GetDataSync<ItemMstRecord>();

            List<ItemDataRecord> itemDataRecordList = null;
            var isFinishApi = false;
            ItemApi.GetItemDataList( res =>
                {
                    itemDataRecordList = Rdb.Instance.GetDataSync<ItemDataRecord>();
                    isFinishApi        = true;
                },
                onError );

            // Resumes once the success callback sets the flag; itemDataRecordList is assigned
            // there, before the flag is set.
            yield return new WaitUntil( () => isFinishApi );

            var itemModelList = itemMstRecordList.Select( mstRecord =>
            {
                // Pairs each master with the first data record of the same itemMstId. For example,
                // masters 1, 2 and 3 with data only for 2 holding 5 give Counts 0, 5 and 0, in
                // master order.
                var matchedRecord = itemDataRecordList.FirstOrDefault( dataRecord => dataRecord.itemMstId == mstRecord.itemMstId );

                if ( matchedRecord == null )
                {
                    // Create(ItemMstRecord) re-queries the store for data of this id; with none
                    // stored, Count is 0.
                    return ItemModelFactory.Instance.Create( mstRecord );
                }

                return ItemModelFactory.Instance.Create( matchedRecord );
            } ).ToList();

            callback.Invoke( itemModelList );
        }

        public List<ItemModel> GetAll()
        {
            var itemMstRecords = Rdb.Instance.GetDataSync<ItemMstRecord>();
            var itemModelList = new List<ItemModel>();

            // Each Create call runs one store query for that master's item data.
            foreach ( var record in itemMstRecords )
            {
                itemModelList.Add( ItemModelFactory.Instance.Create( record ) );
            }

            return itemModelList;
        }

        public IEnumerable<ItemModel> GetHoldAll()
        {
            // GetAll runs when this method is called; the Count filter is deferred until the
            // result is enumerated.
            return GetAll().Where( x => x.Count > 0 );
        }
        public ItemModel GetSilverMedalModel()
        {
            var SilverMedalMstId = 4;
            // Find scans the full master list and returns the first record whose id equals
            // SilverMedalMstId.
            var itemMstRecord = Rdb.Instance.GetDataSync<ItemMstRecord>().Find( r => r.itemMstId == SilverMedalMstId );
            return ItemModelFactory.Instance.Create( itemMstRecord );
        }

        public ItemModel GetByItemMstId( int mstId )
        {
            // Non-positive ids return null without touching the store.
            if(mstId <= 0) return null;
            var itemMstRecord = Rdb.Instance.GetDataSync<ItemMstRecord>( r => r.itemMstId == mstId ).FirstOrDefault();
            // Null is returned when no master matches.
            if(itemMstRecord == null) return null;
            return ItemModelFactory.Instance.Create( itemMstRecord );
        }
    }
}
