/*
 * Client calls for medal trade. One fetches medal trade data and replaces the local copy; the
 * other exchanges medals for an item and updates the local trade and item records. Both post
 * through AppMsgPackDataApi.Post, and an exchange refreshes coin data through CoinApi before its
 * callback runs.
 */
using Alice.Data.Item;
using Alice.Data.MedalTrade;
using Alice.Net.Http.Coin;
using Alice.Net.Http.Common;
using Alice.Net.Http.Item;
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;
using UnityEngine;
using RenvaNix.Core.Local;


namespace Alice.Net.Http.MedalTrade
{
    public class ExchangeItemReq : AppReqBase
    {
        /// <summary>
        /// Trade master id and quantity, copied from ExchangeItem's arguments.
        /// </summary>
        public int medalTradeMstId;
        public int num;
    }

    [MsgpackTypemap]
    public class ExchangeItemRes : AppResBase
    {
        public bool                     success;
        public string                   message;
        public MedalTradeDataRecord     medalTradeData;
        public ItemDataRecord itemData;
        public int releaseCharacterMstId;
    }

    [MsgpackTypemap]
    public class GetMedalTradeDataRes : AppResBase
    {
        public MedalTradeDataRecord[] medalTradeData;
    }

    public class MedalTradeApi
    {
        private const string GetMedalTradeDataUrl = "/api/medal_trade/get_medal_trade_data";
        private const string ExchangeItemUrl = "/api/medal_trade/exchange_item";


        /// <summary>
        /// メダル交換情報取得
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="onError"></param>
        public static void GetMedalTradeData(Action<GetMedalTradeDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // All stored trade records are deleted before the new array is registered, so records
            // absent from the response are dropped; then the callback runs.
            Action<GetMedalTradeDataRes> onSuccess = res =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<MedalTradeDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.medalTradeData);
                callback(res);
            };

            // This uses the Post overload that takes no request object, unlike ExchangeItem.
            AppMsgPackDataApi.Post(GetMedalTradeDataUrl, onSuccess, onError);
        }



        /// <summary>
        /// メダル交換
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="onError"></param>
        public static void ExchangeItem(int medalTradeMstId, int num, Action<ExchangeItemRes> callBack, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new ExchangeItemReq();
            req.medalTradeMstId = medalTradeMstId;
            req.num = num;
            
            Action<ExchangeItemRes> onSuccess = res =>
            {
                // Local trade and item records change only when the server reports success; a
                // failed exchange leaves them untouched.
                if (res.success)
                {
                    AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.medalTradeData);                    
                    ItemApi.UpdateItem(res.itemData);

                }
                // The coin refresh runs for success and failure alike, and callBack is invoked
                // only from its completion action, so the caller receives the response after coin
                // data has been fetched.
                RenvaNix.Core.Common.SingletonMonoBehaviour<CoinApi>.Instance.GetCoinFromGameLib(() => {
                    callBack(res);
                });
            };

            AppMsgPackDataApi.Post(ExchangeItemUrl, req, onSuccess, onError);
        }
    }

}
