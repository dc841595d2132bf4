/*
 * Reads deck data rows from the local Rdb table and wraps them in DeckDataModel objects through
 * DeckDataModelFactory. The GvG coroutine looks for the first row flagged isGvg. If the local
 * model holds no record, it calls DeckApi.GetDeckDataList, re-reads locally in the success
 * callback, and waits until a GvG record appears or the callback has run. After that it invokes
 * the caller's callback. The isLoaded flag is the state shared between the request callback and
 * the wait predicate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Data.Deck;
using Alice.Net.Http.Deck;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;

namespace Alice.Model.Deck
{
    public class DeckDataModelRepository : AriesSingleton<DeckDataModelRepository>
    {
        /// <summary>
        /// デッキデータ取得(RDB)
        /// </summary>
        /// <returns>デッキデータ</returns>
        private List<DeckDataModel> GetAll()
        {
            var recordList = Rdb.Instance.GetDataSync<DeckDataRecord>();
            return recordList.Select(deckDataRecord =>
            {
                return DeckDataModelFactory.Instance.Create(deckDataRecord);
            }).ToList();
        }

        /// <summary>
        /// GvG用の装備データ取得(RDB)
        /// </summary>
        /// <returns>デッキデータ</returns>
        private DeckDataModel GetGvgDeck()
        {
            // Only the first isGvg row is used. With none, the factory still returns a model whose
            // record is the default, which is why the coroutine checks deckDataRecord rather than
            // the model.
            var deckDataRecord = Rdb.Instance.GetDataSync<DeckDataRecord>(record => record.isGvg == true)
                                .FirstOrDefault();
            return DeckDataModelFactory.Instance.Create(deckDataRecord);
        }

        public DeckDataModel GetByRecord(DeckDataRecord deckData)
        {
            var model = DeckDataModelFactory.Instance.Create(deckData);
            return model;
        }

        /// <summary>
        /// GVG用のデッキデータ取得(RDB)
        /// </summary>
        /// <param name="callback">デッキモデル</param>
        public IEnumerator GetGvgDeckDataModel(System.Action<DeckDataModel> callback)
        {

            var deckDataModel = GetGvgDeck();
            var isLoaded = false;
            if (deckDataModel.deckDataRecord == null)
            {
                // Only a success callback is passed, so isLoaded is set only when the request
                // answers successfully.
                DeckApi.GetDeckDataList(
                                     res =>
                {
                    deckDataModel = GetGvgDeck();
                    if (deckDataModel == null)
                        Debug.Log("デッキデータが存在しません。");
                    isLoaded = true;
                }
                                     );
            }
            // Resumes once a GvG record exists or the refetch has answered.
            yield return new WaitWhile(() => !isLoaded && (deckDataModel == null || deckDataModel.deckDataRecord == null));
            // Receives whatever the re-read found, which may be a model without a record.
            callback(deckDataModel);
        }

        /// <summary>
        /// デバッグ用　消したいときはここ
        /// </summary>
        public void DebugDeleteDeckDataRecord()
        {
            Rdb.Instance.DeleteAll<DeckDataRecord>();
        }
    }
}
