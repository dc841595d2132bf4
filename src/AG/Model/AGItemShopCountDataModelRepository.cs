/*
 * Supplies shop item models read from the local Rdb store, fetching the product list from the
 * server only when the store gives nothing. GetItemShopCountDataModelList is a Unity coroutine
 * that reads the store and, if the result is null or empty, issues AGShopApi.GetProductList. It
 * then waits on a finished flag that either callback sets, and hands the list to callback unless
 * the request failed. GetAll maps every stored record through the factory into a new list.
 */
using Aries.Common;
using Aries.Http;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using AG.Net;


namespace AG.Model
{
    class AGItemShopCountDataModelRepository : AriesSingleton<AGItemShopCountDataModelRepository>
    {
        public IEnumerator GetItemShopCountDataModelList(System.Action<List<AGItemShopCountDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            bool isItemShopCountDataReceivedFinished = false;
            bool isItemShopCountDataFailed = false;

            var itemShopCountDataModelList = AGItemShopCountDataModelRepository.Instance.GetAll();

            // With records already stored, no request is made and the wait below ends on its first
            // check.
            if (CollectionUtil.IsNullOrEmpty(itemShopCountDataModelList))
            {
                AGShopApi.GetProductList(GetShopItemCountDataRes =>
                {
                    // The response object is not used; the list is read again from the store once
                    // the request completes.
                    itemShopCountDataModelList = AGItemShopCountDataModelRepository.Instance.GetAll();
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
                isItemShopCountDataReceivedFinished = true;
            }

            // A failed request also ends the wait; onError has then run and callback is skipped.
            yield return new UnityEngine.WaitWhile(() => { return !isItemShopCountDataReceivedFinished; });
            if (isItemShopCountDataFailed) yield break;

            callback(itemShopCountDataModelList);
        }

        public List<AGItemShopCountDataModel> GetAll()
        {
            var itemShopCountDataRecords = AriesSingleton<Rdb>.Instance.GetDataSync<AGShopItemInfo>();
            // Each call builds new model objects, so two calls return separate lists wrapping the
            // same records.
            return itemShopCountDataRecords.Select(itemShopCountDataRecord =>
            {
                return AGItemShopCountDataModelFactory.Instance.Create(itemShopCountDataRecord);
            }).ToList();
        }
    }
}
