/*
 * Fetches collection data from the server through CollectionApi inside a coroutine and turns the
 * returned records into CollectionDataModel objects with the factory. GetAll must run as a
 * coroutine. Both the success and error handlers set a shared finish flag, and the wait ends on
 * that flag. The callback then always runs, even after an error.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Alice.Data.Collection;
using Alice.Net.Http.Collection;

using Aries.Common;
using Aries.Http;

using RenvaNix.Core;
using RenvaNix.Util;

using RenvaNix.Core.Local;

namespace Alice.Model.Collection
{
    /// <summary>
    /// 図鑑データモデルのレポジトリ.
    /// </summary>
    /// <remarks>
    /// DBに保存しているものを参照する
    /// </remarks>
    public class CollectionDataModelRepository : AriesSingleton<CollectionDataModelRepository>
    {
        /// <summary>
        /// 図鑑データモデルを全件取得する
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="onError">On error.</param>
        public IEnumerator GetAll(System.Action<List<CollectionDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Stays null unless the success handler runs, which is what the callback path sees
            // after an error.
            List<CollectionDataRecord> CollectionDataRecordList = null;

            var isFinish = false;
            CollectionApi.GetCollectionData(
                (res) =>
                {
                    // Copies the response array into a new list. The lambda writes into the
                    // coroutine's captured local.
                    CollectionDataRecordList = res.collectionDataList.ToList();
                    isFinish = true;
                },
                (errors) =>
                {
                    if (onError != null)
                    {
                        onError(errors);
                    }
                    // Setting the flag on error as well keeps the WaitUntil from blocking forever,
                    // and execution then goes on to call callback with a null list.
                    isFinish = true;
                });

            // 通信結果待ち.
            yield return new WaitUntil(() => isFinish);


            // When an error occurred or the server returned no records, GetByRecordList yields
            // null, so callback receives null rather than an empty list.
            callback(GetByRecordList(CollectionDataRecordList));
        }

        /// <summary>
        /// 図鑑データモデルのリストをレコードのリストから取得する
        /// </summary>
        /// <returns>The by record list.</returns>
        /// <param name="collectionDataRecordList">図鑑データレコードリスト.</param>
        List<CollectionDataModel> GetByRecordList(List<CollectionDataRecord> collectionDataRecordList)
        {
            List<CollectionDataModel> result = null;
            
            // Null and empty input both return null. Callers must handle null, because this method
            // never returns an empty list.
            if (CollectionUtil.IsNullOrEmpty(collectionDataRecordList))
            {
                return result;
            }

            return
                (from collectionViewRecord in collectionDataRecordList
                 select CollectionDataModelFactory.Instance.Create(collectionViewRecord)
                ).ToList();
        }

        /// <summary>
        /// デバッグ用図鑑データレコード削除
        /// </summary>
        public void DebugDeleteCollectionDataRecord()
        {
            // Clears the local CollectionDataRecord table. GetAll does not read that table.
            Rdb.Instance.DeleteAll<CollectionDataRecord>();
        }
    }
}
