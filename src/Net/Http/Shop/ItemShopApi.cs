/*
 * Declares the MessagePack-mapped request and response shapes for the item shop endpoints, plus
 * static wrappers that post them through AppMsgPackDataApi with the caller's callbacks. BuyItem
 * and GetItemShopCountData write the server's answer into the local Rdb before the caller hears of
 * it. They do this by placing a saving delegate ahead of the caller's in a combined delegate.
 * GetExpandCardConfig and ExpandMaxCardNum hand the response straight to the caller.
 */
using System;
using System.Collections.Generic;

using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;
using Alice.Data.Shop;
using Alice.Data.User;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Shop
{
    /// <summary>
    /// Card box expansion settings: each purchase adds expandMaxCardNum slots for
    /// expandMaxCardPrice, up to maxCardNumLimit.
    /// </summary>
    [MsgpackTypemap]
    public class ExpandMaxCardInfo
    {
        public int expandMaxCardNum;
        public int expandMaxCardPrice;
        public int maxCardNumLimit;
    }

    [MsgpackTypemap]
    public class ExpandMaxCardInfoRes : AppResBase
    {
        public ExpandMaxCardInfo expandMaxCardInfo;
    }

    [MsgpackTypemap]
    public class ExpandMaxCardNumReq : AppReqBase
    {
        public int type;
    }

    [MsgpackTypemap]
    public class ExpandMaxCardNumRes : AppResBase
    {
        public bool success;
        /// <summary>
        /// The user data after the expansion; ExpandMaxCardNum passes it to the caller without
        /// storing it locally.
        /// </summary>
        public UserDataRecord userData;
    }

    [MsgpackTypemap]
    public class ShopBuyItemReq : AppReqBase
    {
        public int itemShopMstId;
        public int num;
    }

    [MsgpackTypemap]
    public class ShopBuyItemRes : AppResBase
    {
        public bool success;
        /// <summary>
        /// BuyItem registers this record into the local Rdb before the caller's callback runs.
        /// </summary>
        public UserDataRecord userData;
    }

    [MsgpackTypemap]
    public class GetItemShopCountDataRes : AppResBase
    {
        /// <summary>
        /// GetItemShopCountData clears every stored ItemShopCountDataRecord and then registers the
        /// whole response, so a count absent here is gone locally afterwards.
        /// </summary>
        public ItemShopCountDataRecord[] itemShopCountDataList;
    }

    /// <summary>
    /// アイテムショップAPI
    /// </summary>
    public class ItemShopApi
    {
        /// <summary>
        /// Endpoint paths handed to AppMsgPackDataApi.Post; each wrapper below uses exactly one.
        /// </summary>
        const string GetExpandCardConfigUrl = "/api/shop/get_expand_card_config";
        const string ExpandMaxCardNumUrl = "/api/shop/expand_max_card_num";
        const string BuyItemUrl = "/api/shop/buy_item";
        const string GetItemShopCountDataUrl = "/api/shop/get_item_shop_count_data";

        public static void GetExpandCardConfig(Action<ExpandMaxCardInfoRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // No request body type is given, so this uses the Post overload that takes only the
            // response type.
            AppMsgPackDataApi.Post<ExpandMaxCardInfoRes>(GetExpandCardConfigUrl, callback, onError);
        }

        /// <summary>
        /// type is the category's ItemShopTopButtonType value.
        /// </summary>
        public static void ExpandMaxCardNum(int type, Action<ExpandMaxCardNumRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new ExpandMaxCardNumReq { type = type };
            AppMsgPackDataApi.Post<ExpandMaxCardNumReq, ExpandMaxCardNumRes>(ExpandMaxCardNumUrl, req, callback, onError);
        }

        public static void BuyItem(int itemShopMstId, int num, Action<ShopBuyItemRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new ShopBuyItemReq { itemShopMstId = itemShopMstId, num = num };
            // Combining with + builds a multicast delegate that calls saveCallback first and then
            // callback; if callback is null the sum is saveCallback alone, so the purchase is
            // still stored.
            Action<ShopBuyItemRes> saveCallback = res => AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
            AppMsgPackDataApi.Post<ShopBuyItemReq, ShopBuyItemRes>(BuyItemUrl, req, saveCallback + callback, onError);
        }

        /// <summary>
        /// The counts replace the stored ones before callback runs.
        /// </summary>
        public static void GetItemShopCountData(Action<GetItemShopCountDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GetItemShopCountDataRes> saveCallback = res =>
            {
                // Deleting first makes the response replace the stored counts instead of merging
                // with them.
                AriesSingleton<Rdb>.Instance.DeleteAll<ItemShopCountDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };
            AppMsgPackDataApi.Post<GetItemShopCountDataRes>(GetItemShopCountDataUrl, saveCallback + callback, onError);
        }
    }
}
