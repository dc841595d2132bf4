/*
 * Supplies map data models built from locally stored map records. The coroutine starts the map
 * list request and waits until either result callback has run. It then hands the caller the
 * records read from storage.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Alice.Net.Http.QuestOutBattle;
using Aries.Common;
using Aries.Http;
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    public class QuestMapDataModelRepository : AriesSingleton<QuestMapDataModelRepository>
    {
        /// <summary>
        /// Run as a coroutine. The callback is invoked exactly once, after the request ends, on
        /// success and on error alike.
        /// </summary>
        public IEnumerator GetModelList(System.Action<List<QuestMapDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            bool      hasFinished = false;
            List<QuestMapDataModel> list        = GetAll();

            QuestOutBattleApi.GetAliceMapList(res =>
                                                  {
                                                      // Storage is read again after a successful request,
                                                      // so the callback gets the records as they are after
                                                      // it.
                                                      list        = GetAll();
                                                      hasFinished = true;
                                                  }, errors =>
                                                  {
                                                      onError?.Invoke(errors);
                                                      hasFinished = true;
                                                  });

            // hasFinished is set on success and on error; after an error callback receives the
            // list read from storage before the request.
            yield return new WaitUntil(() => hasFinished);
            
            callback(list);
        }
    
        /// <summary>
        ///マップデータを取得する
        /// </summary>
        public List<QuestMapDataModel> GetAll()
        {
            // Reads every stored map record each call. Nothing is cached.
            List<MapListRecord> mapRecordList = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<MapListRecord>(null);
        
            return mapRecordList
                .Select(record => AriesSingleton<QuestMapDataModelFactory>.Instance.Create(record)).ToList();
        }
    }
}
