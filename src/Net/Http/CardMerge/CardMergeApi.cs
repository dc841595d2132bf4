/*
 * Card merge messages and a static CardMergeApi with two calls sharing the same arguments.
 * PreMerge posts the base and material ids for a check whose response is never cached. Merge posts
 * the same ids and, on success, clears cached card, user and deck rows, applies returned items,
 * registers the new user data and refreshes the header's crystal and gold. In both calls the local
 * handler is combined ahead of the caller's callback, so it runs first.
 */
using Alice.Net.Http.Item;
using Aries.Common;
using System;
using System.Collections.Generic;
using Alice.Net.Http.Common;
using MsgPack.Serialization;
using Aries.Http;
using Alice.Data.Card;
using Alice.Data.Deck;
using Alice.Data.Item;
using Alice.Data.User;
using Alice.Data.CardMerge;
using RenvaNix.Core.Local;
using RenvaNix.Core.Common;
using Alice.View.Common.Header;
using Alice.Model.User;

namespace Alice.Net.Http.CardMerge
{
    /// <summary>
    /// カード融合
    /// </summary>
    [MsgpackTypemap]
    public class CardMergeReq : AppReqBase
    {
        /// <summary>
        /// Ids of the card data consumed by the merge, sent alongside the base card id.
        /// </summary>
        public int[] materialDataIds;
        public int baseCardDataId;
    }

    /// <summary>
    /// カード融合
    /// </summary>
    [MsgpackTypemap]
    public class CardMergeRes : AppResBase
    {
        /// <summary>
        /// 成功したか否か
        /// </summary>
        public bool success;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string message;

        /// <summary>
        /// Merge does not store this log; only userData and itemData from this response touch the
        /// local store.
        /// </summary>
        public CardMergeLogDataRecord mergeLogData;
        public UserDataRecord userData;
        public ItemDataRecord[] itemData;
    }

    /// <summary>
    /// カード融合 事前チェック
    /// </summary>
    [MsgpackTypemap]
    public class CardPreMergeReq : AppReqBase
    {
        public int[] materialDataIds;
        public int baseCardDataId;
    }

    /// <summary>
    /// カード融合 事前チェック
    /// </summary>
    [MsgpackTypemap]
    public class CardPreMergeRes : AppResBase
    {
        /// <summary>
        /// The card as it stands before the merge, returned by the pre-check for display only.
        /// </summary>
        public CardDataRecord baseCardData;

        /// <summary>
        /// こちらが使えなかった場合はerror messageが入る
        /// </summary>
        public bool canMerge;

        public string errorMessage;

        /// <summary>
        /// 融合可能な時はこちらに値が入る
        /// </summary>
        public CardPreMergeData preMergeData;
    }
}

namespace Alice.Net.Http.CardMerge
{
    public class CardMergeApi
    {
        /// <summary>
        /// カード融合
        /// </summary>
        private const string CardMergeUrl = "/api/card_merge/merge";

        /// <summary>
        /// カード融合 事前チェック
        /// </summary>
        private const string CardPreMergeUrl = "/api/card_merge/pre_merge";

        /// <summary>
        /// カード融合
        /// </summary>
        public static void Merge(int baseCardDataId,int[] materialDataIds, Action<CardMergeRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // User rows are deleted before res.userData is registered so that the new record
            // survives, and GetOwn runs after registration so the header reflects it; both deck
            // tables are emptied along with the cards.
            Action<CardMergeRes> success = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>(); // キャッシュ(カード数)
                ItemApi.UpdateItem(res.itemData);

                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDetailDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);

                var ownUserModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
                SingletonMonoBehaviour<HeaderCanvas>.Instance.SetupCrystalAndGold(ownUserModel);
            };

            var req = new CardMergeReq();
            req.baseCardDataId = baseCardDataId;
            req.materialDataIds = materialDataIds;

            // Delegate + runs success before callback; a null callback leaves success as the only
            // handler.
            AppMsgPackDataApi.Post(CardMergeUrl, req, success + callback, onError);
        }

        /// <summary>
        /// カード融合 事前チェック
        /// </summary>
        public static void PreMerge(int baseCardDataId, int[] materialDataIds, Action<CardPreMergeRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<CardPreMergeRes> success = (res) =>
            {
                // Deliberately empty so the pre-merge result is never cached; only the caller's
                // callback receives it.
                return; //意味合い的には、確認用のためにあるのでキャッシュ処理しないでください。
            };

            var req = new CardPreMergeReq();
            req.baseCardDataId = baseCardDataId;
            req.materialDataIds = materialDataIds;

            AppMsgPackDataApi.Post(CardPreMergeUrl, req, success + callback, onError);
        }
    }
}
