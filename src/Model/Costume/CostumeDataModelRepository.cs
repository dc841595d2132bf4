/*
 * Reads costume data rows from the local Rdb table and turns each into a CostumeDataModel through
 * CostumeDataModelFactory. The coroutine methods check the local table first. When nothing usable
 * is there, they call CostumeApi.GetCostumeDataList, re-read the table in its success callback,
 * and use WaitWhile to hold until data appears or the request ends. Only then do they pass the
 * result to the caller's callback. The requestDone flag is shared between the request callbacks
 * and the wait predicate, which lets the coroutine resume even when the request fails or returns
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Data.Costume;
using Alice.Net.Http.Costume;
using Aries.Http;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using UnityEngine;

namespace Alice.Model.Costume
{
    public class CostumeDataModelRepository : AriesSingleton<CostumeDataModelRepository>
    {
        /// <summary>
        /// コスチュームデータ取得(RDB)
        /// </summary>
        /// <returns>コスチュームデータ</returns>
        public List<CostumeDataModel> GetAll()
        {
            // Reads every row synchronously; the Select below is lazy, so the factory only runs
            // when ToList builds the list.
            var recordList = Rdb.Instance.GetDataSync<CostumeDataRecord>();
            var costumeModelList = recordList.Select(costumeDataRecord => {
                return CostumeDataModelFactory.Instance.Create(costumeDataRecord);
            });
            // ToList forces the lazy Select, so each call creates new model objects from the rows
            // just read.
            return costumeModelList.ToList(); 
        }

        /// <summary>
        /// コスチュームデータ取得(RDB)
        /// </summary>
        /// <param name="callback">コスチュームモデルリスト</param>
        /// <param name="onError">エラー処理</param>
        public IEnumerator GetAllCostumeDataModel(Action<List<CostumeDataModel>> callback,
                                          Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The local table is tried first; the server is asked only when this gives nothing.
            var costumeDataModelList = GetAll();
            bool requestDone = false;
            if (CollectionUtil.IsNullOrEmpty(costumeDataModelList))
            {
                // The success callback re-reads the local table rather than using res, so the
                // caller receives models built from local rows, not from the response object.
                CostumeApi.GetCostumeDataList(res => {
                                            costumeDataModelList = GetAll();
                                            if(costumeDataModelList == null)
                                            Debug.Log("コスチュームデータが存在しません。");
                                            requestDone = true;
                                            }, err => {
                                            // On failure the flag is set before onError runs, so
                                            // the wait ends and the callback still fires
                                            // afterwards with the empty local list.
                                            requestDone = true;
                                            onError?.Invoke(err);
                                            });
            }
            // Keeps waiting while the list is null or empty and the request has not ended; if it
            // ends without any costumes, the callback gets the empty list.
            yield return new WaitWhile(() => (CollectionUtil.IsNullOrEmpty(costumeDataModelList) && !requestDone));
            callback(costumeDataModelList);
        }


        /// <summary>
        /// costumeMstId(RDB)
        /// costumeMstIdから、衣装のデータが取得ができる
        /// </summary>
        /// <param name="costumeMstId">衣装マスタのItemID</param>
        /// <returns>costumeMstのId</returns>
        private CostumeDataModel GetByCostumeMstId(int costumeMstId)
        {
            // FirstOrDefault keeps only the first match, so later rows with the same costumeMstId
            // are ignored; with no match the type's default goes to the factory.
            var costumeDataRecord = Rdb.Instance.GetDataSync<CostumeDataRecord>(record => record.costumeMstId == costumeMstId)
                                .FirstOrDefault();
            var model = CostumeDataModelFactory.Instance.Create(costumeDataRecord);

            return model;
        }

        /// <summary>
        /// Wraps a record the caller already holds, without reading the Rdb table.
        /// </summary>
        public CostumeDataModel GetByRecord(CostumeDataRecord costumeData)
        {
            var model = CostumeDataModelFactory.Instance.Create(costumeData);
            return model;
        }


        /// <summary>
        /// costumedataを取得(RDB)
        /// </summary>
        /// <param name="currentCostumeMstId">衣装マスタのItemID</param>
        /// <param name="callback">costumeMstのコールバック</param>
        /// <param name="onError">エラー処理</param>
        public IEnumerator GetCostumeDataModel(int currentCostumeMstId, Action<CostumeDataModel> callback,
                                               Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var costumedataModel = GetByCostumeMstId(currentCostumeMstId);
            bool requestDone = false;
            // Both the model and the record inside it are checked, so either form of "not found"
            // leads to a server request.
            if (costumedataModel == null || costumedataModel.costumeDataRecord == null)
            {
                // Fetches the whole costume list from the server, then looks up the same id
                // locally again.
                CostumeApi.GetCostumeDataList(res => {
                    costumedataModel = GetByCostumeMstId(currentCostumeMstId);
                    if(costumedataModel == null)
                    Debug.Log("衣装データが存在しません。");
                    requestDone = true;
                }, err => {
                    // The flag is set first so the wait can end; the callback still runs
                    // afterwards with the model that was not found.
                    requestDone = true;
                    onError?.Invoke(err);
                });
            }
            // Waits until a record for this id is found or the request above has ended; without
            // one, the callback gets a model without a record.
            yield return new WaitWhile(() => ((costumedataModel == null || costumedataModel.costumeDataRecord == null) && !requestDone));
            callback(costumedataModel);
        }

        /// <summary>
        /// デバッグ用　消したいときはここ
        /// </summary>
        public void DebugDeleteCostumeDataRecord()
        {
            // Clears every costume data row in the local table, so the next coroutine call above
            // finds nothing locally and goes to the server.
            Rdb.Instance.DeleteAll<CostumeDataRecord>();
        }
    }
}
