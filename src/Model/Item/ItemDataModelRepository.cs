/*
 * Reads the player's item records from the local Rdb store and wraps each one through
 * ItemDataModelFactory. GetItemModelList first asks ItemApi for the item list, then rereads the
 * local table inside the success callback, so its result is whatever the store holds once the
 * response arrives. The other reads are synchronous and query the store directly, and UpdateRecord
 * writes a single record back.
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
using RenvaNix.Util;

namespace Alice.Model.Item
{
    public class ItemDataModelRepository : AriesSingleton<ItemDataModelRepository>
    {
        /// <summary>
        /// Rdbのデータを更新して取得する
        /// </summary>
        /// <param name="callback">正常に通信が終了した時に呼び出されます</param>
        /// <param name="onError">エラー時に呼ばれます</param>
        /// <returns></returns>
        public IEnumerator GetItemModelList( System.Action<List<ItemDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null )
        {
            // The coroutine yields each frame until the API success callback sets this flag, then
            // passes the list to callback.
            bool isItemDataReceivedFinished = false;
            List<ItemDataModel> itemDataModelList = null;

            if (CollectionUtil.IsNullOrEmpty(itemDataModelList))
            {
                ItemApi.GetItemDataList( itemDataListRes =>
                {
                    // Rereads the whole local table rather than converting the response, so the
                    // callback receives every stored record.
                    itemDataModelList = ItemDataModelRepository.Instance.GetAll();

                    isItemDataReceivedFinished = true;
                }, onError );
            }
            else
            {
                isItemDataReceivedFinished = true;
            }

            yield return new WaitWhile( () => !isItemDataReceivedFinished );

            callback.Invoke( itemDataModelList );
        }

        public List<ItemDataModel> GetAll()
        {
            var itemDataRecords = Rdb.Instance.GetDataSync<ItemDataRecord>();

            // One model per stored record, in store order; an empty table gives an empty list.
            return itemDataRecords.Select( itemRecord =>
            {
                return ItemDataModelFactory.Instance.Create( itemRecord );
            } ).ToList();
        }

        public ItemDataModel GetByItemDataId( int itemDataId )
        {
            // FirstOrDefault takes the first match; with no match, the factory turns the null
            // record into a null model.
            return ItemDataModelFactory.Instance.Create( Rdb.Instance.GetDataSync<ItemDataRecord>( record => record.itemDataId == itemDataId ).FirstOrDefault() );
        }

        public ItemDataModel GetByItemMstId( int itemMstId )
        {
            // If several records share the master id, only the first one the store returns is
            // used; no match gives null.
            return ItemDataModelFactory.Instance.Create( Rdb.Instance.GetDataSync<ItemDataRecord>( record => record.itemMstId == itemMstId ).FirstOrDefault() );
        }

        public List<ItemDataModel> GetByRecord( List<ItemDataRecord> itemDataRecordList )
        {
            return itemDataRecordList
                .Select( itemDataRecord => ItemDataModelFactory.Instance.Create( itemDataRecord ) )
                .ToList();
        }

        public void UpdateRecord( ItemDataRecord itemDataRecord )
        {
            Rdb.Instance.RegistrationDataAtLocalDB( itemDataRecord );
        }

        public void DebugDeleteItemRecord()
        {
            ItemApi.ClearItem();
        }

        /// <summary>
        /// ReferenceEquals bypasses any overloaded ==; the result is true only when both the model
        /// and its wrapped record exist.
        /// </summary>
        public bool IsRecordAvailable( ItemDataModel itemDataModel )
        {
            return !ReferenceEquals( null, itemDataModel ) &&
                   !ReferenceEquals( null, itemDataModel.itemDataRecord );
        }
    }
}
