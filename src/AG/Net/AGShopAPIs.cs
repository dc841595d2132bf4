/*
 * Defines the request and response shapes for the coin shop endpoints and the static calls that
 * post them. Each AGShopApi method builds the matching request object and wraps the caller's
 * callback in a lambda of the response type. It passes both, with the endpoint path and onError,
 * to AppMsgPackDataApi.Post, which decides how the response is decoded and when the callbacks
 * fire. AGCheckOrderRes carries the two coin balances that CoinMgr.setCoin copies.
 */
using UnityEngine;
using System.Collections;
using Alice.Net.Http.Common;
using System.Collections.Generic;
using Aries.Http;

using System;
using Aries.Common;


namespace AG.Net
{

    public class AGShopReq : AppReqBase
    {
        public int currencyType;
        public AGShopReq()
        {
            // currencyType is read from SDKMgr when the request object is built, so each request
            // carries the currency in effect at that moment.
            currencyType = SDKMgr.currencyType;
        }
    }

    public class AGGetIconReq : AppReqBase
    {
        public AGGetIconReq()
        {
        }
    }
    public class AGGetIconRes : AppResBase
    {
        /// <summary>
        /// The icon flag arrives nested in its own AGIsIconLabel object rather than as a field of
        /// this response.
        /// </summary>
        public AGIsIconLabel shopIcon;
    }

    public  class AGIsIconLabel: AppResBase{
        public int isIconLabel;
    }

    public class AGCreateOrderReq : AppReqBase
    {
        public int coinShopMstId;
        /// <summary>
        /// The id is sent as coinShopMstId, the same field name AGShopItemInfo uses for a product's
        /// id.
        /// </summary>
        public AGCreateOrderReq(int id)
        {
            coinShopMstId = id;
        }
    }

    public class AGCheckOrderReq : AppReqBase
    {
        /// <summary>
        /// Both order numbers are sent as given; AGTradeNo is described as optional in the API call
        /// below.
        /// </summary>
        public string outTradeNo;
        public string AGTradeNo;
        public AGCheckOrderReq(string outNo, string AGNo)
        {
            outTradeNo = outNo;
            AGTradeNo = AGNo;
        }

    }

    public class AGCheckOrderRes : AppResBase
    {
        public int orderStatus;
        public int currentCoin;
        public int freeCurrentCoin;
    }

    public class AGShopItemInfoRes : AppResBase
    {
        public AGShopItemInfo[] productList;
        /// <summary>
        /// Lets callers count products without a null check: a null productList gives 0, otherwise
        /// its length.
        /// </summary>
        public int getProductCount()
        {
            if (productList == null)
            {
                return 0;
            }
            else
            {
                return productList.Length;
            }
        }
    }

    public class AGShopItemInfos : RenvaNix.Core.Local.RecordBase
    {
        /// <summary>
        /// 每个明晶珠商品的数据
        /// </summary>
        public AGShopItemInfo[] productList;
    }

    public class AGShopItemInfo:  RenvaNix.Core.Local.RecordBase
    {
        /// <summary>
        /// 商品的id
        /// </summary>
        public int coinShopMstId;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// 商品的标识id
        /// </summary>
        public string productId;
        /// <summary>
        /// 描述
        /// </summary>
        public string description;
        /// <summary>
        /// 付费明晶珠
        /// </summary>
        public int paymentCoin;
        /// <summary>
        /// 免费明晶珠
        /// </summary>
        public int freeCoin;
        /// <summary>
        /// 商品价格
        /// </summary>
        public int price;
        /// <summary>
        /// 需要限时显示时，可买的次数(0:不限制, 非0: 可买次数)
        /// </summary>
        public int isFreeCoin;
        /// <summary>
        /// 显示图标(0:不显示, 1: NEW!, 2: HOT!)
        /// </summary>
        public int isIconLabel;
        /// <summary>
        ///  倒计时结束转换成秒数（如果暂停倒计时必须为NULL）
        /// </summary>
        public int timeLeft;
        /// <summary>
        /// 限价
        /// </summary>
        public string limitValue = string.Empty;

        /// <summary>
        /// Appends SDKMgr.currencyIcon straight after the integer price with no separator or
        /// decimal formatting, so a price of 60 becomes "60" followed by the icon text.
        /// </summary>
        public string getFormattedPrice()
        {
            return price + SDKMgr.currencyIcon;
        }
    }

    public class AGShopOrderRes : AppResBase
    {
        /// <summary>
        /// 金额(单位分, 只增商城商品的整数倍)
        /// </summary>
        public int total_fee;

        /// <summary>
        /// 游戏币
        /// </summary>
        public int game_money;

        /// <summary>
        /// 订单号
        /// </summary>
        public string out_trade_no;

        /// <summary>
        /// 商品名称 
        /// </summary>
        public string subject;

        /// <summary>
        /// 商品描述, 可空
        /// </summary>
        public string body;

        /// <summary>
        /// 额外参数
        /// </summary>
        public string extension_info;

        /// <summary>
        /// 服务器地址
        /// </summary>
        public string notify_url;


        /// <summary>
        /// Read-only alias of out_trade_no.
        /// </summary>
        public string tradeNo
        {
            get { return out_trade_no; }
        }
    }

    /// <summary>
    /// Every member of this class is static, so the calls need no scene instance of the behaviour.
    /// </summary>
    public class AGShopApi : RenvaNix.Core.Common.SingletonMonoBehaviour<AGShopApi>
    {

        /// <summary>
        /// The paths are relative and go to AppMsgPackDataApi.Post as given.
        /// </summary>
        private const string getProductListUrl = "/api/purchase/product_list";
        private const string createorderUrl = "/api/purchase/create_order_android";
        private const string checkOrderUrl = "/api/purchase/check_order";
        private const string getItemShopIcon = "/api/item_shop/get_shop_icon";
        /// <summary>
        /// 获取商品的列表
        /// </summary>
        /// <param name="callback"> Callback. </param>
        /// <param name="onError"> On error. </param>
        public static void GetProductList(Action<AGShopItemInfoRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The wrapper only forwards res, and callback is invoked without a null check, so
            // callers must pass one.
            Action<AGShopItemInfoRes> action = (AGShopItemInfoRes res) =>
            {
                callback(res);
            };

            AppMsgPackDataApi.Post(getProductListUrl, new AGShopReq(), action, onError);
        }


        /// <summary>
        /// 创建订单
        /// </summary>
        /// <param name="id"> 用户使用默认的商品ID</param>
        /// <param name="callback"> Callback. </param>
        /// <param name="onError"> On error. </param>
        public static void CreatorOrder(int id, Action<AGShopOrderRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<AGShopOrderRes> action = (AGShopOrderRes res) =>
            {
                callback(res);
            };

            AppMsgPackDataApi.Post(createorderUrl, new AGCreateOrderReq(id), action, onError);
        }


        /// <summary>
        /// Checks the order.
        /// </summary>
        /// <param name="outNo"> AGの注文番号. </param>
        /// <param name="AGNo"> AGサーバの注文番号（ 可选 ）</param>
        /// <param name="callback"> Callback. </param>
        /// <param name="onError"> On error. </param>
        public static void checkOrder(string outNo, string AGNo, Action<AGCheckOrderRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<AGCheckOrderRes> action = (AGCheckOrderRes res) =>
            {
                callback(res);
            };

            AppMsgPackDataApi.Post(checkOrderUrl, new AGCheckOrderReq(outNo, AGNo), action, onError);
        }

        /// <summary>
        /// Gets the shop icon.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="onError">On error.</param>
        public static void getShopIcon(Action<AGGetIconRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<AGGetIconRes> action = (AGGetIconRes res) =>
            {
                callback(res);
            };
            AppMsgPackDataApi.Post(getItemShopIcon, new AGGetIconReq(), action, onError);
        }

        /// <summary>
        /// Coroutine form of getShopIcon. It posts the same request, waits on a flag set by the
        /// success handler, and then passes the received response to callback.
        /// </summary>
        public static IEnumerator GetItemShopCountDataModelList(Action<AGGetIconRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {

            bool isItemShopCountDataReceivedFinished = false;

          AGGetIconRes iconRes= null;

            // Stores the response and raises the flag; onError goes to Post directly and does not
            // touch the flag.
            Action<AGGetIconRes> onFinish = (AGGetIconRes res) =>
            {
                isItemShopCountDataReceivedFinished = true;
                iconRes = res;
            };

            AppMsgPackDataApi.Post(getItemShopIcon, new AGGetIconReq(), onFinish, onError);

            // WaitWhile rechecks the flag each frame until the success handler has set it.
            yield return new UnityEngine.WaitWhile(() => {  return !isItemShopCountDataReceivedFinished; });

            callback(iconRes);
        }
    }
}
