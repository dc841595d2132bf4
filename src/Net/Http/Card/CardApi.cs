/*
 * Defines the MessagePack request and response messages for card operations and a static CardApi
 * that posts each request to its endpoint through AppMsgPackDataApi.Post. Each method builds a
 * local success handler and joins it to the caller's onSuccess with delegate +, so on success the
 * handler runs first and the caller's action runs second, on the same response. The handlers keep
 * the local Rdb store in step: the list fetch replaces every card row, operations that change
 * cards clear cached card, user and deck rows, and the pre-check calls leave the cache alone.
 */
using Alice.Data.Card;
using Alice.Data.Deck;
using Alice.Data.Item;
using Alice.Data.User;
using Alice.Net.Http.Common;
using Alice.Net.Http.Item;
using Alice.View.Common.Header;
using Aries.Common;
using Aries.Http;
using MsgPack.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;

namespace Alice.Net.Http.Card
{
    /// <summary>
    /// カード一覧取得
    /// </summary>
    [MsgpackTypemap]
    public class CardDataListReq : AppReqBase
    {
        public CardDataListReq() { }
    }

    /// <summary>
    /// カード一覧取得
    /// </summary>
    [MsgpackTypemap]
    public class CardDataListRes : AppResBase
    {
        /// <summary>
        /// Every card record returned for the user. GetCardDataList registers the whole response in
        /// the local store after clearing the card table.
        /// </summary>
        public CardDataRecord[] cardDataList;

        public CardDataListRes() { }
    }

    /// <summary>
    /// カード売却
    /// </summary>
    [MsgpackTypemap]
    public class CardSellReq : AppReqBase
    {
        /// <summary>
        /// Ids of the owned card records to sell together in one request.
        /// </summary>
        public int[] cardDataIdList;

        public CardSellReq() { }
    }

    /// <summary>
    /// カード売却
    /// </summary>
    [MsgpackTypemap]
    public class CardSellRes : AppResBase
    {
        public bool success;
        public string message;
        public int sellPrice;
        /// <summary>
        /// Item rows returned with the sale; CardSell passes them to ItemApi.UpdateItem.
        /// </summary>
        public ItemDataRecord[] itemData;

        public CardSellRes() { }
    }

    /// <summary>
    /// 進化
    /// </summary>
    [MsgpackTypemap]
    public class CardEvolutionReq : AppReqBase
    {
        /// <summary>
        /// Id of the owned card to evolve; the response carries a single cardData record plus user
        /// and item data.
        /// </summary>
        public int baseCardDataId;

        public CardEvolutionReq() { }
    }

    /// <summary>
    /// 進化
    /// </summary>
    [MsgpackTypemap]
    public class CardEvolutionRes : AppResBase
    {
        public bool success;
        public string message;
        public CardDataRecord cardData;
        public UserDataRecord userData;
        /// <summary>
        /// Passed to ItemApi.UpdateItem by Evolution before the deck tables are cleared.
        /// </summary>
        public ItemDataRecord[] itemData;

        public CardEvolutionRes() { }
    }

    /// <summary>
    /// 限界突破
    /// </summary>
    [MsgpackTypemap]
    public class CardLimitBreakReq : AppReqBase
    {
        public int baseCardDataId;
        /// <summary>
        /// Card data ids consumed as material, sent together with the base card id.
        /// </summary>
        public int[] materialDataIds;

        public CardLimitBreakReq() { }
    }

    /// <summary>
    /// 限界突破
    /// </summary>
    [MsgpackTypemap]
    public class CardLimitBreakRes : AppResBase
    {
        public bool success;
        public string message;
        public CardLimitBreakLogDataRecord logData;
        /// <summary>
        /// Evolution, LimitBreak and Merge all register this record after deleting every cached
        /// user row, so the header reads the new values.
        /// </summary>
        public UserDataRecord userData;
        public ItemDataRecord[] itemData;

        public CardLimitBreakRes() { }
    }

    /// <summary>
    /// 進化事前チェック
    /// </summary>
    [MsgpackTypemap]
    public class CardPreEvolutionReq : AppReqBase
    {
        public int baseCardDataId;

        public CardPreEvolutionReq() { }
    }

    /// <summary>
    /// 進化事前チェック
    /// </summary>
    [MsgpackTypemap]
    public class CardPreEvolutionRes : AppResBase
    {
        public CardDataRecord baseCardData;
        /// <summary>
        /// Returned by the pre-check only; PreEvolution never stores it, so nothing here changes
        /// local card data.
        /// </summary>
        public CardDataRecord newCardData;
        public int evolutionCost;
        public bool canEvolution;
        public string canEvolutionMessage;

        public CardPreEvolutionRes() { }
    }

    /// <summary>
    /// 限界突破事前チェック
    /// </summary>
    [MsgpackTypemap]
    public class CardPreLimitBreakReq : AppReqBase
    {
        public int baseCardDataId;
        /// <summary>
        /// Same ids as the limit-break request itself, so a pre-check and the real call can be sent
        /// with identical arguments.
        /// </summary>
        public int[] materialDataIds;

        public CardPreLimitBreakReq() { }
    }

    /// <summary>
    /// 限界突破事前チェック
    /// </summary>
    [MsgpackTypemap]
    public class CardPreLimitBreakRes : AppResBase
    {
        public CardPreLimitBreakLogDataRecord preLimitBreakLogData;
        public bool success;
        public string errorMessage;

        public CardPreLimitBreakRes() { }
    }

    /// <summary>
    /// カード保護
    /// </summary>
    [MsgpackTypemap]
    public class CardProtectReq : AppReqBase
    {
        /// <summary>
        /// Sent with the card id; ProtectCard then stores the single cardData record from the
        /// response.
        /// </summary>
        public bool isProtect;
        public int cardDataId;

        public CardProtectReq() { }
    }

    /// <summary>
    /// カード保護
    /// </summary>
    [MsgpackTypemap]
    public class CardProtectRes : AppResBase
    {
        /// <summary>
        /// 成功したか否か
        /// </summary>
        public bool isSuccess;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string message;

        public CardDataRecord cardData;

        public CardProtectRes() { }
    }

    /// <summary>
    /// カードストーリー 獲得ステップ更新のRequest
    /// </summary>
    [MsgpackTypemap]
    public class UpdateCardStoryStepReq : AppReqBase
    {
        public int cardDataId;
        /// <summary>
        /// Story step value sent for the card; the handler stores the returned cardData rather than
        /// setting this value locally.
        /// </summary>
        public int step;

        public UpdateCardStoryStepReq() { }
    }

    /// <summary>
    /// カードストーリー 獲得ステップ更新のResponse
    /// </summary>
    [MsgpackTypemap]
    public class UpdateCardStoryStepRes : AppResBase
    {
        public bool success;
        public CardDataRecord cardData;

        public UpdateCardStoryStepRes() { }
    }
}

namespace Alice.Net.Http.Card
{
    /// <summary>
    /// Every public method is static and fire-and-forget: it returns at once and reports only
    /// through the callbacks passed to AppMsgPackDataApi.Post.
    /// </summary>
    public class CardApi
    {
        /// <summary>
        /// カード一覧取得
        /// </summary>
        private const string CardDataListUrl = "/api/card_info/get_card_data_by_user_id";

        /// <summary>
        /// カード売却
        /// </summary>
        private const string CardSellUrl = "/api/card_info/sell_card";

        /// <summary>
        /// 進化
        /// </summary>
        private const string CardEvolutionUrl = "/api/card_evo/evolution";

        /// <summary>
        /// 限界突破
        /// </summary>
        private const string CardLimitBreakUrl = "/api/card_limit_break/limit_break";

        /// <summary>
        /// 進化事前チェック
        /// </summary>
        private const string CardPreEvolutionUrl = "/api/card_evo/pre_evolution";

        /// <summary>
        /// 限界突破事前チェック
        /// </summary>
        private const string CardPreLimitBreakUrl = "/api/card_limit_break/pre_limit_break";

        /// <summary>
        /// カード保護
        /// </summary>
        private const string CardProtectUrl = "/api/card_info/set_card_protect";

        /// <summary>
        /// カードストーリー 獲得ステップ更新
        /// </summary>
        private const string UpdateCardStoryStepUrl = "/api/card_info/update_card_story_step";

        /// <summary>
        /// カード一覧取得
        /// </summary>
        public static void GetCardDataList(Action<CardDataListRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Runs before the caller's onSuccess. The card table is emptied first so that cards
            // missing from the new list do not linger, and then the whole response object is
            // passed for registration.
            Action<CardDataListRes> success = (res) =>
            {
                // ローカルDBに保存されているカードデータをクリア
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();

                // ローカルDBにカードデータ登録
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            var req = new CardDataListReq();
            // Delegate + puts success first in the invocation list; a null onSuccess leaves
            // success alone as the handler.
            AppMsgPackDataApi.Post(CardDataListUrl, req, success + onSuccess, onError);
        }

        /// <summary>
        /// カード売却
        /// </summary>
        public static void CardSell(int[] cardDataIds, Action<CardSellRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Sold cards no longer exist, so the handler deletes the card table and the cached
            // user rows outright instead of editing them.
            Action<CardSellRes> success = (res) =>
            {
                // カードデータ一覧の登録を更新する為、ローカルDBの登録解除
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>(); // キャッシュ(カード数)

                // Applies the item rows that came back with the sale to the local item data.
                ItemApi.UpdateItem(res.itemData);
            };

            var req = new CardSellReq();
            req.cardDataIdList = cardDataIds;
            AppMsgPackDataApi.Post(CardSellUrl, req, success + onSuccess, onError);
        }

        /// <summary>
        /// 進化
        /// </summary>
        public static void Evolution(int cardDataId, Action<CardEvolutionRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The order matters: user rows are deleted before res.userData is registered, so the
            // fresh record is not wiped, and GetOwn runs only after registration, so the header's
            // crystal and gold come from the new record. Deck tables are emptied as well as cards.
            Action<CardEvolutionRes> success = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>(); // キャッシュ(カード数)

                ItemApi.UpdateItem(res.itemData);

                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDetailDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);

                var ownUserModel = AriesSingleton<Model.User.UserModelRepository>.Instance.GetOwn();
                // Refreshes the header view from the own-user model just rebuilt from the local
                // store.
                SingletonMonoBehaviour<HeaderCanvas>.Instance.SetupCrystalAndGold(ownUserModel);
            };

            var req = new CardEvolutionReq();
            req.baseCardDataId = cardDataId;
            AppMsgPackDataApi.Post(CardEvolutionUrl, req, success + onSuccess, onError);
        }

        /// <summary>
        /// 限界突破
        /// </summary>
        public static void LimitBreak(int cardDataId, int[] materialDataIds, Action<CardLimitBreakRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Same sequence as Evolution: clear cards and user, apply items, clear both deck
            // tables, register new user data, then refresh the header from it.
            Action<CardLimitBreakRes> success = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>(); // キャッシュ(ユーザーレベル)

                ItemApi.UpdateItem(res.itemData);                

                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<DeckDetailDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);

                var ownUserModel = AriesSingleton<Model.User.UserModelRepository>.Instance.GetOwn();
                SingletonMonoBehaviour<HeaderCanvas>.Instance.SetupCrystalAndGold(ownUserModel);

            };

            var req = new CardLimitBreakReq();
            req.baseCardDataId = cardDataId;
            req.materialDataIds = materialDataIds;
            // The success handler is placed ahead of onSuccess, so the caller sees the caches
            // already updated.
            AppMsgPackDataApi.Post(CardLimitBreakUrl, req, success + onSuccess, onError);
        }

        /// <summary>
        /// 進化事前チェック
        /// </summary>
        public static void PreEvolution(int cardDataId, Action<CardPreEvolutionRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Deliberately empty: a pre-check only reports what evolution would do, so its
            // response must never be cached, and it reaches only the caller's onSuccess.
            Action<CardPreEvolutionRes> success = (res) =>
            {
                return; //意味合い的には、確認用のためにあるのでキャッシュ処理しないでください。
            };

            var req = new CardPreEvolutionReq();
            req.baseCardDataId = cardDataId;
            AppMsgPackDataApi.Post(CardPreEvolutionUrl, req, success + onSuccess, onError);
        }

        /// <summary>
        /// 限界突破事前チェック
        /// </summary>
        public static void PreLimitBreak(int cardDataId, int[] materialDataIds, Action<CardPreLimitBreakRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Empty for the same reason as PreEvolution; the limit-break dry run leaves local data
            // untouched.
            Action<CardPreLimitBreakRes> success = (res) =>
            {
                return; //意味合い的には、確認用のためにあるのでキャッシュ処理しないでください。
            };

            var req = new CardPreLimitBreakReq();
            req.baseCardDataId = cardDataId;
            req.materialDataIds = materialDataIds;
            AppMsgPackDataApi.Post(CardPreLimitBreakUrl, req, success + onSuccess, onError);
        }

        /// <summary>
        /// カード保護
        /// </summary>
        public static void ProtectCard(int cardDataId, bool isProtect, Action<CardProtectRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Registers only the single returned card record and leaves every other cached card in
            // place, unlike the operations that empty the card table.
            Action<CardProtectRes> success = (res) =>
            {
                // ローカルDBに保存されているデータを更新
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.cardData);
            };
            // The flag and the card id travel together; the same endpoint is used both to set and
            // to clear protection.
            var req = new CardProtectReq()
            {
                cardDataId = cardDataId,
                isProtect = isProtect
            };
            AppMsgPackDataApi.Post(CardProtectUrl, req, success + onSuccess, onError);
        }

        /// <summary>
        /// カードストーリー 獲得ステップ更新
        /// </summary>
        public static void UpdateCardStoryStep(int cardDataId, int step, Action<UpdateCardStoryStepRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Like ProtectCard, stores just the returned card record, so the new story step is
            // whatever the server reports.
            Action<UpdateCardStoryStepRes> success = (res) =>
            {
                // ローカルDBに保存されているデータを更新
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.cardData);
            };
            var req = new UpdateCardStoryStepReq()
            {
                cardDataId = cardDataId,
                step = step
            };
            AppMsgPackDataApi.Post(UpdateCardStoryStepUrl, req, success + onSuccess, onError);
        }
    }
}
