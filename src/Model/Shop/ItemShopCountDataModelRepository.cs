/*
 * Supplies item shop count models from the local Rdb store, with a coroutine that fetches them
 * from the server through ItemShopApi when the store holds none. After a successful fetch the
 * coroutine reads the store again with GetAll instead of using the response object. It waits on
 * flags set by the API handlers before it calls back. A lookup by ID, a null check for models and
 * a delete of every stored record complete the set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Aries.Common;
using Aries.Http;

using RenvaNix.Core.Local;
using RenvaNix.Util;

using Alice.Data.Shop;
using Alice.Net.Http.Shop;

namespace Alice.Model.Shop
{
    public class ItemShopCountDataModelRepository : AriesSingleton<ItemShopCountDataModelRepository>
    {
        public ItemShopCountDataModelRepository()
        {
        }

        public IEnumerator GetItemShopCountDataModelList(System.Action<List<ItemShopCountDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // These locals are captured by the API handlers and polled by WaitWhile below; they
            // are the only link between the asynchronous reply and the coroutine.
            var isItemShopCountDataReceivedFinished = false;
            var isItemShopCountDataFailed = false;
            var itemShopCountDataModelList = AriesSingleton<ItemShopCountDataModelRepository>.Instance.GetAll();
            // A null or empty store triggers the network fetch; any stored record skips it, so
            // stale data is served until the store is cleared.
            if (CollectionUtil.IsNullOrEmpty(itemShopCountDataModelList))
            {
                ItemShopApi.GetItemShopCountData(getShopItemCountDataRes =>
                {
                    // The response argument is ignored here, and the list is rebuilt from the
                    // store. If the API call stored nothing, the callback receives an empty list.
                    itemShopCountDataModelList = AriesSingleton<ItemShopCountDataModelRepository>.Instance.GetAll();
                    isItemShopCountDataReceivedFinished = true;
                }, errors =>
                {
                    if (onError != null)
                    {
                        onError(errors);
                    }
                    isItemShopCountDataFailed = true;
                    isItemShopCountDataReceivedFinished = true;
                });
            }
            else
            {
                // Setting the flag here lets the wait below end on its first check.
                isItemShopCountDataReceivedFinished = true;
            }

            // The coroutine must be driven by Unity, for example through StartCoroutine, for this
            // wait to be polled each frame.
            yield return new UnityEngine.WaitWhile(() => !isItemShopCountDataReceivedFinished);
            // The callback runs only after the wait ends. onError is called from the API call's
            // error handler, which also ends the wait; the callback is then skipped.
            if (isItemShopCountDataFailed) yield break;
            callback(itemShopCountDataModelList);
        }

        public List<ItemShopCountDataModel> GetAll()
        {
            var itemShopCountDataRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<ItemShopCountDataRecord>();
            return itemShopCountDataRecordList.Select(itemShopCountDataRecord => AriesSingleton<ItemShopCountDataModelFactory>.Instance.Create(itemShopCountDataRecord)).ToList();
        }

        public ItemShopCountDataModel GetByItemCountDataId(int itemShopCountDataId)
        {
            // List.Find returns null when no ID matches, and the factory still wraps that null.
            // The result is then a non-null model whose record is null, so check it with
            // IsRecordAvailable.
            return AriesSingleton<ItemShopCountDataModelFactory>.Instance.Create(AriesSingleton<Rdb>.Instance.GetDataSync<ItemShopCountDataRecord>().Find(@record => @record.itemShopCountDataId == itemShopCountDataId));
        }

        public void DebugDeleteItemShopCountDataRecord()
        {
            // Clearing the store makes the next GetItemShopCountDataModelList call fetch from the
            // server again.
            AriesSingleton<Rdb>.Instance.DeleteAll<ItemShopCountDataRecord>();
        }

        public bool IsRecordAvailable(ItemShopCountDataModel itemShopCountDataModel)
        {
            // True only when both the model and its wrapped record are non-null.
            return !object.ReferenceEquals(null, itemShopCountDataModel)
                   && !object.ReferenceEquals(null, itemShopCountDataModel.itemShopCountDataRecord);
        }
    }
}
