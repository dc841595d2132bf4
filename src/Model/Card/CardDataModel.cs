/*
 * Wraps card data records in CardDataModel objects read from the local Rdb store, and keeps three
 * single card IDs (merge base, limit break base, evolution base) in the Kvs store.
 * GetCardModelList is a Unity coroutine. It returns the stored cards if any exist; otherwise it
 * asks the server through CardApi, waits for the reply, and reads the local table again. Every
 * list lookup builds its models through CardDataModelFactory, which only wraps the record it is
 * given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Aries.Common;

using Alice.Data.Card;
using Alice.Model.Deck;

using RenvaNix.Core.Local;
using RenvaNix.Util;

using UniRx;

namespace Alice.Model.Card
{
    /// <summary>
    /// カードデータのモデル
    /// </summary>
    public class CardDataModel
    {
        /// <summary>
        /// カードデータのレコード
        /// </summary>
        public CardDataRecord cardDataRecord;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CardDataModel(CardDataRecord cardDataRecord)
        {
            // Holds the record in a public field with no null check, so a null record is kept as
            // given.
            this.cardDataRecord = cardDataRecord;
        }
    }

    /// <summary>
    /// カードデータのモデルのファクトリ
    /// </summary>
    public class CardDataModelFactory : AriesSingleton<CardDataModelFactory>
    {
        /// <summary>
        /// 作成
        /// </summary>
        public CardDataModel Create(CardDataRecord cardDataRecord)
        {
            return new CardDataModel(cardDataRecord);
        }
    }

    /// <summary>
    /// カードデータのモデルのリポジトリ
    /// </summary>
    public class CardDataModelRepository : AriesSingleton<CardDataModelRepository>
    {
        /// <summary>
        /// 更新してモデルを作って取得
        /// </summary>
        public IEnumerator GetCardModelList(Action<List<CardDataModel>> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            var cardDataModelList = AriesSingleton<CardDataModelRepository>.Instance.GetAll();
            // Starts true so that, when cards are already stored, the wait below ends without any
            // network request.
            var isDone = true;
            if (CollectionUtil.IsNullOrEmpty(cardDataModelList))
            {
                isDone = false;
                Alice.Net.Http.Card.CardApi.GetCardDataList(res=>
                {
                    // The reply itself is not used; the list is read again from the local table
                    // after the request.
                    cardDataModelList = AriesSingleton<CardDataModelRepository>.Instance.GetAll();
                    isDone = true;
                    return;
                }, errors =>
                {
                    // Set on failure too, so the coroutine still reaches the callback; onError,
                    // when given, is called from this same handler.
                    isDone = true;
                    if (onError != null)
                    {
                        onError(errors);
                    }
                });
            }
            
            // Waits every frame until the request has finished, whether it succeeded or failed.
            // If the request fails, or the server returns no cards, the list passed on stays empty.
            yield return new UnityEngine.WaitWhile(()=> !isDone);

            // Runs on every path, including after a failed request.
            callback(cardDataModelList);
        }

        #region Record -> Model

        /// <summary>
        /// すべて取得
        /// </summary>
        public List<CardDataModel> GetAll()
        {
            // Passes a null filter to read the whole CardDataRecord table.
            var cardDataRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<CardDataRecord>(null);
            var cardDataModelList = cardDataRecordList.Select(cardDataRecord => AriesSingleton<CardDataModelFactory>.Instance.Create(cardDataRecord)).ToList();
            return cardDataModelList;
        }

        /// <summary>
        /// カードデータレコードのリストからモデルのリストに変換
        /// </summary>
        public List<CardDataModel> GetByRecordList(List<CardDataRecord> cardDataRecordList)
        {
            // Keeps order and length: each record, null included, gets its own model.
            var cardDataModelList = cardDataRecordList.Select(cardDataRecord => AriesSingleton<CardDataModelFactory>.Instance.Create(cardDataRecord)).ToList();
            return cardDataModelList;
        }

        /// <summary>
        /// デッキ詳細モデルのリストからカードデータのモデルのリストに変換
        /// </summary>
        public List<CardDataModel> GetByDeckDetailModelList(List<DeckDetailModel> deckDetailModelList)
        {
            var cardDataModelList = deckDetailModelList.Select(deckDetailModel =>
            {
                // Each deck entry costs one store query. An entry that lists the same card twice
                // yields two separate models.
                var cardDataModel = GetByCardDataId(deckDetailModel.deckDetailDataRecord.cardDataId);
                // Wraps the record in a fresh model instead of reusing the one just fetched, so
                // the result holds one new model per deck entry, in deck order.
                return AriesSingleton<CardDataModelFactory>.Instance.Create(cardDataModel.cardDataRecord);
            }).ToList();
            return cardDataModelList;
        }

        #endregion Record -> Model
        
        #region CardDataId

        /// <summary>
        /// カードデータIDから取得
        /// </summary>
        public CardDataModel GetByCardDataId(int cardDataId)
        {
            var cardDataRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CardDataRecord>(record => record.cardDataId == cardDataId).FirstOrDefault();
            // When no record has this ID, FirstOrDefault gives null and the returned model wraps
            // null; the method does not return null.
            return AriesSingleton<CardDataModelFactory>.Instance.Create(cardDataRecord);
        }
        /// <summary>
        /// カードデータIDのリストから一括取得
        /// </summary>
        public List<CardDataModel> GetByCardDataIdList(List<int> cardDataIdList)
        {
            var cardDataRecordList = new List<CardDataRecord>();
            // Runs one query per ID, and duplicate IDs give duplicate models.
            foreach (var cardDataId in cardDataIdList)
            {
                var cardDataRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CardDataRecord>(record => record.cardDataId == cardDataId).FirstOrDefault();
                // Skips IDs with no stored record: for IDs [1, 2, 3] with no record for 2, the
                // result holds two models.
                if (cardDataRecord != null)
                {
                    cardDataRecordList.Add(cardDataRecord);
                }
            }
            return GetByRecordList(cardDataRecordList);
        }

        #endregion CardDataId

        #region デバッグ

        /// <summary>
        /// 全てのカードデータレコードを削除
        /// </summary>
        public void DebugDeleteCardDataRecord()
        {
            // After this, GetAll returns an empty list, so the next GetCardModelList requests the
            // cards from the server.
            AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();
        }

        #endregion デバッグ
        
        #region カード合成関係
        
        /// <summary>
        /// カード合成ベースカードのカードデータIDを取得
        /// </summary>
        public int GetCardMergeBaseCardDataId()
        {
            var dataValue = AriesSingleton<Kvs>.Instance.GetDataSync<CardMergeBaseValue>();
            // A stored ID of 0 and no stored value both return 0, so callers cannot tell them
            // apart.
            if (dataValue == null)
            {
                return 0;
            }

            return dataValue.cardDataId;
        }

        /// <summary>
        /// カード合成ベースカードのカードデータIDを登録
        /// </summary>
        public void SetCardMergeBaseCardDataId(int cardDataId)
        {
            // Each call stores a new value object that holds only the ID.
            var dataValue = new CardMergeBaseValue();
            dataValue.cardDataId = cardDataId;
            AriesSingleton<Kvs>.Instance.SetData(dataValue);
        }

        #endregion カード合成関係

        #region 限界突破素材カード
        
        /// <summary>
        /// 限界突破素材ベースカードのカードデータIDを取得
        /// </summary>
        public int GetLimitBreakBaseCardDataId()
        {
            // As with the merge base, returns 0 when nothing is stored.
            var dataValue = AriesSingleton<Kvs>.Instance.GetDataSync<LimitBreakBaseValue>();
            if (dataValue == null)
            {
                return 0;
            }

            return dataValue.cardDataId;
        }

        /// <summary>
        /// 限界突破素材ベースカードのカードデータIDを登録
        /// </summary>
        public void SetLimitBreakBaseCardDataId(int cardDataId)
        {
            var dataValue = new LimitBreakBaseValue();
            dataValue.cardDataId = cardDataId;
            AriesSingleton<Kvs>.Instance.SetData(dataValue);
        }
        #endregion 限界突破素材カード
        #region 進化素材カード
       
       /// <summary>
        /// 進化素材ベースカードのカードデータIDを取得
        /// </summary>
        public int GetEvolutionBaseCardDataId()
        {
            // Returns 0 when no evolution base has been stored.
            var dataValue = AriesSingleton<Kvs>.Instance.GetDataSync<EvolutionBaseValue>();
            if (dataValue == null)
            {
                return 0;
            }

            return dataValue.cardDataId;
        }

        /// <summary>
        /// 進化素材ベースカードのカードデータIDを登録
        /// </summary>
        public void SetEvolutionBaseCardDataId(int cardDataId)
        {
            // Stores the ID under the EvolutionBaseValue type, apart from the merge and limit
            // break entries.
            var dataValue = new EvolutionBaseValue();
            dataValue.cardDataId = cardDataId;
            AriesSingleton<Kvs>.Instance.SetData(dataValue);
        }
        #endregion 進化素材カード
    }
}
