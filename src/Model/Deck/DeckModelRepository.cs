/*
 * Builds DeckModel objects from DeckDataRecord rows in the local Rdb store, and asks the server
 * through DeckApi only when the store has nothing usable. The two coroutine methods read the store
 * first. If it is empty they start DeckApi.GetDeckDataList, and in its callback they read the
 * store again, so the fetched decks reach the caller through that second read. Every model is made
 * by the DeckModelFactory singleton. The remaining methods attach CharacterModel data and a
 * special-weapon-effect flag to models already built, or keep the last edited deck id in the Kvs
 * store.
 */
using Alice.Data.Deck;
using Alice.Model.Character;
using Alice.Net.Http.Deck;
using Aries.Common;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.Model.Deck
{
    /// <summary>
    /// 遠征用パーティーデータ
    /// (サーバーとデータの差分が無いかを確認して、
    /// サーバーからデータを取得するか、ローカルのデータを取得するかを行う)
    /// </summary>
    public class DeckModelRepository : AriesSingleton<DeckModelRepository>
    {
        #region Public Method

        /// <summary>
        /// 遠征用パーティーデータ一覧の取得
        /// </summary>
        public IEnumerator GetDeckModelList(System.Action<List<DeckModel>> callback)
        {
            var deckList = GetAll();
            // isWaiting is true exactly when a request is about to start, so when decks are
            // already stored the wait below ends without any request.
            var isWaiting = deckList == null || deckList.Count == 0;
            if (deckList == null || deckList.Count == 0)
            {
                // The response object is not read; isWaiting is cleared only in this success
                // handler, and the list comes from reading the store again.
                DeckApi.GetDeckDataList(
                    res =>
                    {
                        deckList = GetAll();
                        isWaiting = false;
                    });
            }

            // Waits until the request has answered. If the server returns no decks, the callback
            // runs with an empty list.
            yield return new WaitWhile(() => isWaiting);
            // The callback runs once local storage or the server has answered.
            callback(deckList);
        }

        /// <summary>
        /// 遠征用パーティーデータの取得
        /// </summary>
        public IEnumerator GetDeckModel(int deckId, System.Action<DeckModel> callback)
        {
            var deckModel = GetByDeckDataId(deckId);
            // A null model and a model whose deckDataRecord is null both count as not stored;
            // DeckModelFactory decides which of the two a missing record gives.
            var isWaiting = deckModel == null || deckModel.deckDataRecord == null;
            if (deckModel == null || deckModel.deckDataRecord == null)
            {
                // The whole deck list is requested even though only one id is needed, and the id
                // is then looked up again in the store.
                DeckApi.GetDeckDataList(
                    res =>
                    {
                        deckModel = GetByDeckDataId(deckId);
                        isWaiting = false;
                    });
            }

            // If the id is still not stored after the fetch, the callback gets a model without a record.
            yield return new WaitWhile(() => isWaiting);
            callback(deckModel);
        }

        /// <summary>
        /// 遠征用パーティーデータ一覧の取得
        /// </summary>
        public List<DeckModel> GetAll()
        {
            // Reads every DeckDataRecord row with no filter, and keeps the order in which the
            // store returns them.
            var deckRecordList = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<DeckDataRecord>();
            var modelList = deckRecordList.Select(
                deckRecord =>
                {
                    return AriesSingleton<DeckModelFactory>.Instance.Create(deckRecord);
                }).ToList();

            return modelList;
        }

        /// <summary>
        /// 遠征用パーティーデータ一覧の取得
        /// </summary>
        public List<DeckModel> GetByDeckRecordList(List<DeckDataRecord> deckRecordList)
        {
            // Uses the same record-to-model mapping as GetAll, but over records the caller
            // supplies, without reading the store.
            var modelList = deckRecordList.Select(
                deckRecord =>
                {
                    return AriesSingleton<DeckModelFactory>.Instance.Create(deckRecord);
                }).ToList();

            return modelList;
        }

        /// <summary>
        /// 遠征用パーティーデータの取得
        /// </summary>
        public DeckModel GetByDeckDataId(int deckDataId)
        {
            // If several rows share the id, the first row the store returns is used; if none
            // match, deckRecord is null and that null goes to the factory.
            var deckRecord = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<DeckDataRecord>(record => record.deckDataId == deckDataId).FirstOrDefault();

            return AriesSingleton<DeckModelFactory>.Instance.Create(deckRecord);
        }

        /// <summary>
        /// Wraps a record the caller already holds, without any store lookup.
        /// </summary>
        public DeckModel GetByDeckRecord(DeckDataRecord deckDataRecord)
        {
            return AriesSingleton<DeckModelFactory>.Instance.Create(deckDataRecord);
        }

        /// <summary>
        /// 最後に編集した遠征用パーティーIDの取得
        /// </summary>
        public int GetLastEditDeckDataId()
        {
            var deckLastEditValue = AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.GetDataSync<DeckLastEditValue>();
            if (deckLastEditValue == null)
            {
                // 0 is returned when nothing has been saved yet, so a saved id of 0 cannot be told
                // apart from that case.
                return 0;
            }
            return deckLastEditValue.deckDataId;
        }

        /// <summary>
        /// 最後に編集した遠征用パーティーIDの保存
        /// </summary>
        /// <param name="deckDataId"></param>
        public void SetLastEditDeckDataId(int deckDataId)
        {
            // A new value object replaces whatever is stored under this type; only deckDataId is
            // set on it.
            var deckLastEditValue = new DeckLastEditValue();
            deckLastEditValue.deckDataId = deckDataId;

            AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.SetData(deckLastEditValue);
        }

        /// <summary>
        /// デッキモデルリストに対してキャラクターモデル情報を追加
        /// </summary>
        /// <returns></returns>
        public List<DeckModel> SetCharacterToDeckList(List<DeckModel> deckModelList, List<CharacterModel> characterModelList)
        {
            // The models in deckModelList are changed in place, and the same objects are returned
            // in a new list.
            var modelList = deckModelList.Select(
                deckModel =>
                {
                    // Linear search for each deck: with 10 decks and 50 characters that is up to
                    // 500 comparisons. The first match wins, and with no match SetDeckCharacter
                    // receives null.
                    var character = characterModelList.FirstOrDefault(
                        model =>
                        {
                            return model.CharacterDataId == deckModel.CharacterDataId;
                        });

                    deckModel.SetDeckCharacter(character);
                    return deckModel;
                }).ToList();

            return modelList;
        }

        /// <summary>
        /// デッキモデルリストに対して武器特殊効果の有無を設定
        /// </summary>
        /// <returns></returns>
        public List<DeckModel> SetWeaponSpecialEffectToDeckList(List<DeckModel> deckModelList, List<int> bonusDeckList)
        {
            var modelList = deckModelList.Select(
                deckModel =>
                {
                    // Example: with bonusDeckList [3, 7], deck 7 gets true and deck 5 gets false;
                    // a null or empty list sets false on every deck and so clears any earlier
                    // true.
                    deckModel.SpecialWeaponEffect = bonusDeckList.IsNullOrEmpty() == false
                        ? bonusDeckList.Contains(deckModel.DeckDataId)
                        : false;

                    return deckModel;
                }).ToList();

            return modelList;
        }

        /// <summary>
        /// デッキモデルに対してキャラクターモデル情報を追加
        /// </summary>
        public DeckModel SetCharacterToDeck(DeckModel deckModel, List<CharacterModel> characterModelList)
        {
            // Uses the same matching rule as SetCharacterToDeckList for a single deck; the model
            // passed in is changed and returned.
            var character = characterModelList.FirstOrDefault(
                model =>
                {
                    return model.CharacterDataId == deckModel.CharacterDataId;
                });

            deckModel.SetDeckCharacter(character);

            return deckModel;
        }

        #endregion
    }
}
