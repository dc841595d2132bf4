/*
 * Builds DeckDetailModel lists from the local Rdb table: from all rows, from the rows for one deck
 * id, or from records the caller already holds. The coroutine reads one deck's rows locally. Only
 * when none are found does it call DeckApi.GetDeckDetailDataList for that deck, re-read in the
 * callback, and wait on the isWaiting flag before passing the list on. Every path builds its
 * models through DeckDetailModelFactory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Deck;
using Alice.Data.Mst;
using Alice.Net.Http.Deck;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using UnityEngine;

namespace Alice.Model.Deck
{
    public class DeckDetailModelRepository : AriesSingleton<DeckDetailModelRepository>
    {
        /// <summary>
        /// デッキデータ取得(RDB)
        /// </summary>
        /// <param name="callback">デッキモデルリスト</param>
        public IEnumerator GetDeckDetailModelList(int deckId, Action<List<DeckDetailModel>> callback)
        {
            var deckDetailModelList = GetByDeckDataId(deckId);
            // Starts false so the wait ends at once when local rows exist; it is raised only just
            // before the request is sent.
            var isWaiting = false;
            if (CollectionUtil.IsNullOrEmpty(deckDetailModelList))
            {
                isWaiting = true;
                // Only a success callback is given. The list passed on comes from the local
                // re-read, not from the response, and can still be empty.
                DeckApi.GetDeckDetailDataList(deckId, res =>
                {
                    deckDetailModelList = GetByDeckDataId(deckId);
                    isWaiting = false;
                });
            }
            // Waits until the server request has answered, even when it returns no detail rows.
            yield return new WaitWhile(() => isWaiting);
            callback(deckDetailModelList);
        }

        /// <summary>
        /// デッキデータ取得(RDB)
        /// </summary>
        /// <returns>デッキデータ</returns>
        public List<DeckDetailModel> GetAll()
        {
            var recordList = Rdb.Instance.GetDataSync<DeckDetailDataRecord>();
            return recordList.Select(deckDetailRecord =>
            {
                return DeckDetailModelFactory.Instance.Create(deckDetailRecord);
            }).ToList();
        }

        /// <summary>
        /// デッキ詳細のモデルリストを取得
        /// </summary>
        /// <param name="deckDetailRecordList">デッキ詳細レコードのリスト</param>
        /// <returns>デッキモデルのリスト</returns>
        public List<DeckDetailModel> GetByRecordList(List<DeckDetailDataRecord> deckDetailRecordList)
        {
            // Wraps the given records without reading the Rdb table; a null list makes Select
            // throw.
            return deckDetailRecordList.Select(deckDetailRecord =>
            {
                return DeckDetailModelFactory.Instance.Create(deckDetailRecord);
            }).ToList();
        }

        /// <summary>
        /// デッキデータからデッキ詳細を取得
        /// </summary>
        /// <param name="deckDataId">DeckDataのID</param>
        /// <returns>デッキモデルのリスト</returns>
        public List<DeckDetailModel> GetByDeckDataId(int deckDataId)
        {
            // Filters on deckDataId; with no match the result is an empty list, never null.
            var recordList = Rdb.Instance.GetDataSync<DeckDetailDataRecord>(record => record.deckDataId == deckDataId);
            return recordList.Select(deckDetailRecord =>
            {
                return DeckDetailModelFactory.Instance.Create(deckDetailRecord);
            }).ToList();
        }
    }
}
