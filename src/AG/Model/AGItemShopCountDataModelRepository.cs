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
        /// <summary>
        /// Uses the cached records if there are any; otherwise fetches from the shop API once, then
        /// reads the cache again.
        /// </summary>
        public IEnumerator GetItemShopCountDataModelList(System.Action<List<AGItemShopCountDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            bool isItemShopCountDataReceivedFinished = false;

            var itemShopCountDataModelList = AGItemShopCountDataModelRepository.Instance.GetAll();

            if (CollectionUtil.IsNullOrEmpty(itemShopCountDataModelList))
            {
                // The list is read from local data after the response, not from the response
                // itself, so the API call must have stored the records.
                AGShopApi.GetProductList(GetShopItemCountDataRes =>
                {
                    itemShopCountDataModelList = AGItemShopCountDataModelRepository.Instance.GetAll();
                    isItemShopCountDataReceivedFinished = true;
                }, onError);
            }
            else
            {
                isItemShopCountDataReceivedFinished = true;
            }

            // If the request fails and never calls back, this coroutine waits forever and callback
            // never runs.
            yield return new UnityEngine.WaitWhile(() => { return !isItemShopCountDataReceivedFinished; });

            callback(itemShopCountDataModelList);
        }

        public List<AGItemShopCountDataModel> GetAll()
        {
            // Builds new model objects on every call, so the results are not shared between
            // callers.
            var itemShopCountDataRecords = AriesSingleton<Rdb>.Instance.GetDataSync<AGShopItemInfo>();
            return itemShopCountDataRecords.Select(itemShopCountDataRecord =>
            {
                return AGItemShopCountDataModelFactory.Instance.Create(itemShopCountDataRecord);
            }).ToList();
        }
    }
}
