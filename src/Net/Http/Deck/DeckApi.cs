/*
 * Static wrappers that send each deck request to the server through AppMsgPackDataApi.Post and
 * keep the shared AriesSingleton<Rdb> local database in step with the result. Each method builds a
 * request object, pairs it with one of the endpoint paths below, and joins an internal success
 * handler to the caller's callback with delegate +. The internal handler is the left operand, so
 * it runs first, and the caller's callback then sees the tables already refreshed or cleared. Most
 * handlers delete deck-related record tables, and some then register data from the response. The
 * recommendation and bonus-deck calls leave local data untouched.
 */
using System;
using System.Collections.Generic;
using Alice.Data.Card;
using Alice.Data.Deck;
using Alice.Net.Http.Common;
using Aries;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;

namespace Alice.Net.Http.Deck
{
    /// <summary>
    /// Holds only constants and static methods, so it keeps no state of its own; the only shared
    /// state it changes is the Rdb singleton.
    /// </summary>
    public class DeckApi
    {
        //デッキデータ一覧取得API呼び出し先URL
        private const string DeckDataListUrl = "/api/deck/get_deck_data_list";

        //デッキ詳細データ一覧取得API呼び出し先URL
        private const string DeckDetailDataUrl = "/api/deck/get_deck_detail_data";

        //デッキカードデータ更新API呼び出し先URL
        private const string UpdateDeckCardDataUrl = "/api/deck/update_deck_card_data";
        
        //デッキGVG化API呼び出し先URL
        private const string UpdateIsGvgDeckUrl = "/api/deck/update_is_gvg_deck_fact";

        //デッキコピーAPI呼び出し先URL
        private const string DeckCopyUrl = "/api/deck/deck_copy_fact";

        //デッキ削除API呼び出し先URL
        private const string DeckDeleteUrl = "/api/deck/deck_delete_fact";

        //デッキ名変更API呼び出し先URL
        private const string DeckRenameUrl = "/api/deck/deck_rename_fact";

        //デッキリコメンドAPI呼び出し先URL
        private const string DeckRecommendUrl = "/api/deck/get_recommend_deck_for_alice";

        //デッキ作成API呼び出し先URL
        private const string DeckCreateUrl = "/api/deck/create_deck_card_fact";

        //ボーナスデッキAPI呼び出し先URL
        private const string GetBonusDeckIdListUrl = "/api/deck/get_bonus_deck_id_list"; 

        /// <summary>
        /// デッキデータ一覧取得
        /// </summary>
        public static void GetDeckDataList(Action<DeckDataListRes> callback = null)
        {
            // The DeckDataRecord table is emptied before the response is registered, so rows from
            // an earlier fetch do not stay alongside the new ones.
            var resCallback = new Action<DeckDataListRes>((DeckDataListRes res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            });
            var req = new DeckDataListReq();
            // Combining a delegate with null gives the other delegate, so the cache still
            // refreshes when no callback is passed. No onError is passed, unlike most other
            // methods here.
            AppMsgPackDataApi.Post(url: DeckDataListUrl, request: req, onSuccess: resCallback + callback);
        }

        /// <summary>
        /// デッキ詳細データ一覧取得
        /// </summary>
        /// <param name="deckDataId"></param>
        public static void GetDeckDetailDataList(int deckDataId, Action<DeckDetailDataListRes> callback = null)
        {
            // DeleteAll clears detail records for every deck, not only the one requested, before
            // this response is registered.
            var resCallback = new Action<DeckDetailDataListRes>((DeckDetailDataListRes res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDetailDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            });
            // The single deckDataId decides which deck's details the server returns.
            var req = new DeckDetailDataListReq { deckDataId = deckDataId };
            AppMsgPackDataApi.Post(url: DeckDetailDataUrl, request: req, onSuccess: resCallback + callback);
        }

        /// <summary>
        /// デッキカードデータ更新
        /// </summary>
        /// <param name="deckDataId"></param>
        /// <param name="characterDataId"></param>
        /// <param name="deckName"></param>
        /// <param name="weaponCardDataIds"></param>
        /// <param name="protectorCardDataIds"></param>
        /// <param name="nightMareCardDataIds"></param>
        /// <param name="callback"></param>
        public static void UpdateDeckCardData(int deckDataId, int characterDataId, string deckName, 
            List<int> weaponCardDataIds, List<int> protectorCardDataIds, List<int> nightMareCardDataIds,
            List<int> subWeaponCardDataIds, List<int> subProtectorCardDataIds, List<int> subNightMareCardDataIds,
            Action<UpdateDeckCardDataRes> onSuccess = null,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // ReplaceFilterWords runs on res.deckData first. Then the deck, deck detail and card
            // tables are cleared, and res.userData is registered. The deletes must come before the
            // registration, or the new rows would be removed along with the old ones.
            var resCallback = new Action<UpdateDeckCardDataRes>((UpdateDeckCardDataRes res) =>
            {
                res.deckData.ReplaceFilterWords();
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDetailDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
            });
            // Every list is copied with ToArray, so each must be non-null. A null list throws
            // NullReferenceException here, before any request is posted. Later changes to the
            // caller's lists do not reach the request.
            var req = new UpdateDeckCardDataReq()
            {
                deckDataId = deckDataId,
                characterDataId = characterDataId,
                deckName = deckName,
                weaponCardDataIds = weaponCardDataIds.ToArray(),
                protectorCardDataIds = protectorCardDataIds.ToArray(),
                nightMareCardDataIds = nightMareCardDataIds.ToArray(),
                subWeaponCardDataIds = subWeaponCardDataIds.ToArray(),
                subProtectorCardDataIds = subProtectorCardDataIds.ToArray(),
                subNightMareCardDataIds = subNightMareCardDataIds.ToArray()
            };
            // Errors go to onError unchanged, and the local tables are touched only on the success
            // path.
            AppMsgPackDataApi.Post(url: UpdateDeckCardDataUrl, request: req, onSuccess: resCallback + onSuccess, onError: onError);
        }

        /// <summary>
        /// デッキGVG化
        /// </summary>
        /// <param name="deckDataId"></param>
        /// <param name="onSuccess"></param>
        /// <param name="onError"></param>
        public static void UpdateIsGvgDeck(int deckDataId,
            Action<UpdateIsGvgDeckRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Only the deck table is cleared before res.userData is registered, so detail and card
            // rows are left as they were.
            var resCallback = new Action<UpdateIsGvgDeckRes>(res =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
            });

            var req = new UpdateIsGvgDeckReq()
            {
                deckDataId = deckDataId
            };
            
            AppMsgPackDataApi.Post(url: UpdateIsGvgDeckUrl, request: req, onSuccess: resCallback + onSuccess, onError: onError);
        }
        
        /// <summary>
        /// デッキコピー
        /// </summary>
        public static void CopyDeck(int deckDataId,
            Action<DeckCopyRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Deck and detail tables are cleared and nothing is registered from the response. They
            // stay empty until another call fills them again, such as GetDeckDataList.
            var resCallback = new Action<DeckCopyRes>((DeckCopyRes res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDetailDataRecord>();
            });

            var req = new DeckCopyReq()
            {
                deckDataId = deckDataId
            };
            // The cache is cleared only after the server reports success; on error both tables
            // keep their old rows.
            AppMsgPackDataApi.Post<DeckCopyReq, DeckCopyRes>(url: DeckCopyUrl, request: req, onSuccess: resCallback + onSuccess, onError: onError);
        }

        /// <summary>
        /// デッキ削除
        /// </summary>
        public static void DeleteDeck(int deckDataId,
            Action<DeckDeleteRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Clears the card table as well as the deck and detail tables, and registers nothing
            // from the response.
            var resCallback = new Action<DeckDeleteRes>((DeckDeleteRes res) =>
            {
                //ローカルDB掃除
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDetailDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();
            });

            var req = new DeckDeleteReq()
            {
                deckDataId = deckDataId
            };
            // A failed delete reaches onError with the local tables unchanged.
            AppMsgPackDataApi.Post<DeckDeleteReq, DeckDeleteRes>(url: DeckDeleteUrl, request: req, onSuccess: resCallback + onSuccess, onError: onError);
        }

        /// <summary>
        /// デッキ名変更
        /// </summary>
        public static void RenameDeck(int deckDataId, string deckName,
            Action<DeckRenameRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Only the deck table is cleared, and detail and card rows stay.
            var resCallback = new Action<DeckRenameRes>((DeckRenameRes res) =>
            {
                //ローカルDB掃除
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
            });

            // deckName is sent as given, with no trimming or check in this method.
            var req = new DeckRenameReq()
            { 
                deckDataId = deckDataId, deckName = deckName 
            };
            AppMsgPackDataApi.Post<DeckRenameReq, DeckRenameRes>(url: DeckRenameUrl, request: req, onSuccess: resCallback + onSuccess, onError: onError);
        }

        /// <summary>
        /// デッキ作成
        /// </summary>
        /// <param name="deckName"></param>
        /// <param name="cardDataIds"></param>
        /// <param name="onSuccess"></param>
        /// <param name="onError"></param>
        public static void CreateDeck(string deckName, int[] cardDataIds,
            Action<DeckCreateRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The same clearing as CopyDeck: the deck and detail tables are emptied and the card
            // table is kept.
            var resCallback = new Action<DeckCreateRes>((DeckCreateRes res) =>
            {
                //ローカルDB掃除
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDetailDataRecord>();
            });

            // cardDataIds is stored by reference, not copied the way the List parameters of other
            // methods are.
            var req = new DeckCreateReq()
            {
                deckName = deckName, cardDataIds = cardDataIds
            };
            AppMsgPackDataApi.Post<DeckCreateReq, DeckCreateRes>(url: DeckCreateUrl, request: req, onSuccess: resCallback + onSuccess, onError: onError);
        }

        /// <summary>
        /// デッキリコメンドデータ更新
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="characterDataId"></param>
        /// <param name="isSubDeck"></param>
        /// <param name="weaponCardDataIds"></param>
        /// <param name="protectorCardDataIds"></param>
        /// <param name="nightMareCardDataIds"></param>
        /// <param name="subWeaponCardDataIds"></param>
        /// <param name="subProtectorCardDataIds"></param>
        /// <param name="subNightMareCardDataIds"></param>
        /// <param name="onSuccess"></param>
        /// <param name="onError"></param>
        public static void GetRecommendDeckData(int attribute, int characterDataId, bool isSubDeck,
            List<int> weaponCardDataIds, List<int> protectorCardDataIds, List<int> nightMareCardDataIds,
            List<int> subWeaponCardDataIds, List<int> subProtectorCardDataIds, List<int> subNightMareCardDataIds,
            Action<DeckRecommendRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // An empty handler, so the recommendation reaches onSuccess with no local database
            // change. It also keeps resCallback + onSuccess non-null when onSuccess is null.
            var resCallback = new Action<DeckRecommendRes>((DeckRecommendRes res) =>
            {
            });
            // The same non-null rule as UpdateDeckCardData applies to all six lists, which are
            // sent together with attribute, characterDataId and the isSubDeck flag.
            var req = new DeckRecommendReq()
            {
                attribute = attribute,
                characterDataId = characterDataId,
                isSubDeck = isSubDeck,
                weaponCardDataIds = weaponCardDataIds.ToArray(),
                protectorCardDataIds = protectorCardDataIds.ToArray(),
                nightMareCardDataIds = nightMareCardDataIds.ToArray(),
                subWeaponCardDataIds = subWeaponCardDataIds.ToArray(),
                subProtectorCardDataIds = subProtectorCardDataIds.ToArray(),
                subNightMareCardDataIds = subNightMareCardDataIds.ToArray()
            };
            AppMsgPackDataApi.Post(url: DeckRecommendUrl, request: req, onSuccess: resCallback + onSuccess, onError: onError);
        }

        /// <summary>
        /// ボーナスデッキIDリスト取得
        /// </summary>
        /// <param name="questAreaMstId"></param>
        /// <param name="onSuccess"></param>
        /// <param name="onError"></param>
        public static void GetBonusDeck(int questAreaMstId,
            Action<GetBonusDeckRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // An empty handler, as in GetRecommendDeckData: the bonus deck id list is passed
            // straight to the caller and is not cached.
            var resCallback = new Action<GetBonusDeckRes>((GetBonusDeckRes res) =>
            {
            });
            // questAreaMstId is the only input, so the bonus list depends on the quest area alone.
            var req = new GetBonusDeckReq()
            {
                questAreaMstId = questAreaMstId
            };
            AppMsgPackDataApi.Post(url: GetBonusDeckIdListUrl, request: req, onSuccess: resCallback + onSuccess, onError: onError);
        }
    }
}
