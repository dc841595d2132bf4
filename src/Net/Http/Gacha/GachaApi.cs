/*
 * Wraps the three gacha endpoints: top info, per-series rates and the draw itself. Top-info and
 * draw responses rewrite local Rdb tables before the caller sees them, while rate info is passed
 * through untouched. A draw also asks CoinApi to refresh the coin balance from the purchase
 * library, and the caller's callback runs only from inside that balance callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Net.Http.Common;
using MsgPack.Serialization;
using UnityEngine;
using Alice.Data.Gacha;
using RenvaNix.Core.Local;
using Aries.Common;
using Aries.Http;
using Alice.Data.Card;
using Alice.Data.User;
using Alice.Model.User;
using RenvaNix.Util;
using Alice.Data.Character;
using Alice.Net.Http.Coin;
using AG.Platform;

namespace Alice.Net.Http.Gacha
{
    public class GachaApi
    {
        const string GetGachaTopUrl = "/api/gacha/get_gacha_top";
        const string GetGachaRateUrl = "/api/gacha/get_gacha_rate";
        /// <summary>
        /// Public, unlike the other two URLs, so code outside this class can refer to the draw
        /// endpoint.
        /// </summary>
        public const string GachaExecUrl = "/api/gacha/gacha_exec";

        /// <summary>
        /// ガチャトップ情報一覧取得
        /// </summary>
        public static void GetGachaTopInfo(Action<GetGachaTopRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError)
        {
            System.Action<GetGachaTopRes> finishRead = delegate(GetGachaTopRes res){
                // Five tables are emptied but only res.userData is registered here. The group,
                // series, gacha and pickup arrays reach the caller through res and are not written
                // back by this method.
                AriesSingleton<Rdb>.Instance.DeleteAll<GachaGroupRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<GachaSeriesDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<GachaDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<GachaPickupDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();

				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);

                callback(res);
            };

            AppMsgPackDataApi.Post<GetGachaTopRes>(GetGachaTopUrl, finishRead, onError);
        }

        /// <summary>
        /// ガチャ確率情報一覧取得
        /// </summary>
        public static void GetGachaRateInfo(int gachaSeriesMstId, Action<GetGachaRateRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError)
        {
            System.Action<GetGachaRateRes> finishRead = delegate(GetGachaRateRes res)
            {
                callback(res);
            };
            
            GetGachaRateReq request = new GetGachaRateReq();
            request.gachaSeriesMstId = gachaSeriesMstId;
            AppMsgPackDataApi.Post<GetGachaRateReq, GetGachaRateRes>(GetGachaRateUrl, request, finishRead, onError);
        }

        /// <summary>
        /// ガチャ実施
        /// </summary>
        /// <param name="gachaMstId"></param>
        /// <param name="gachaType"></param>
        /// <param name="callback"></param>
        /// <param name="onError"></param>
        public static void GachaExec(int gachaMstId, int gachaType, Action<GachaExecRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError)
        {
            System.Action<GachaExecRes> finishRead = delegate(GachaExecRes res)
            {
                //ガチャ前の所持コイン数を取得
                int coin = AriesSingleton<UserModelRepository>.Instance.GetOwn().Coin;

                //カードを破棄
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();

                //ユーザ情報を更新
				AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);

                //キャラデータ登録
                if (!CollectionUtil.IsNullOrEmpty(res.characterDataList))
                {
                    //キャラデータ登録済みの場合のみ上書き
                    if (AriesSingleton<Rdb>.Instance.GetDataSync<CharacterDataRecord>().Count > 0)
                    {
                        AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.characterDataList);
                    }
                }
                
                // callback(res) waits until the balance query succeeds. If CoinApi rejects this
                // call because another request is pending, or the balance query fails, the
                // caller's callback is never run.
                RenvaNix.Core.Common.SingletonMonoBehaviour<CoinApi>.Instance.GetCoinFromGameLib(() =>
                {
                    //※GameLibから最新の残高を取得
                    callback(res);
                });

                //ガチャ後の所持コイン数を取得
                int coinAfter = AriesSingleton<UserModelRepository>.Instance.GetOwn().Coin;

                //Appsflyerにガチャ実行を通知
                AppsflyerController.Instance.sendEventListen("af_purchase", (coin - coinAfter).ToString());
                
                return;

            };

            GachaExecReq request = new GachaExecReq();
            request.gachaMstId = gachaMstId;
            request.gachaType = gachaType;
            AppMsgPackDataApi.Post<GachaExecReq, GachaExecRes>(GachaExecUrl, request, finishRead, onError);
        }

    }

    [MsgpackTypemapAttribute]
    public class GachaExecReq : AppReqBase
    {
        public int gachaMstId;
        public int gachaType; //ガチャ回数(ガチャ回数値として 1:単発ガチャ, 2:10連ガチャを送る)
    }

    /// <summary>
    /// ガチャレスポンスボディ
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GachaExecRes : AppResBase
    {
        /// <summary>一回に引く枚数</summary>
        public enum GachaExecutionCount
        {
            Single = 1,
        }

        public GachaDetailLogRecord[] gachaDetailLog;
        public GachaBonusLogRecord[] gachaBonusLog;
        public SingleGachaAnimationParamRecord singleGachaAnimationParam;
        public MultiGachaAnimationParamRecord multiGachaAnimationParam;
        public CharacterDataRecord[] characterDataList;
        public UserDataRecord userData;

        public int medalItemMstId { get; set; }
        public int medalTotalNum { get; set; }
        public bool isSendPresentBox { get; set; }
        public int gachaMstId { get; set; }
        public int drawTotalCount { get; set; }
        public int drawDailyCount { get; set; }
        public int itemNum { get; set; }
        public int expectedType { get; set; }
        public bool isSingleGacha { get; set; }
        public bool isReviewPromotion { get; set; }
    }

    [MsgpackTypemapAttribute]
    public class GetGachaRateReq : AppReqBase
    {
        public int gachaSeriesMstId;
    }

    /// <summary>
    /// ガチャレート情報詳細
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GetGachaRateRes : AppResBase
    {
        public GachaRateDetailDataRecord[] gachaRateDetail; // ガチャレート情報詳細
    }


	/// <summary>
	/// ガチャトップ情報一覧取得レスポンス
	/// </summary>
	[MsgpackTypemapAttribute]
	public class GetGachaTopRes : AppResBase
	{
		public GachaGroupRecord[] gachaGroupList;     // ガチャグループ情報
		public GachaSeriesDataRecord[] gachaSeriesList;   // ガチャシリーズ情報
		public GachaDataRecord[] gachaList;   // ガチャ情報
        public GachaPickupDataRecord[] gachaPickupList;     // ガチャピックアップ対象グループ
        public string gachaTopNoticeMessage;
        /// <summary>
        /// The only part of this response that GetGachaTopInfo registers into the local database.
        /// </summary>
        public UserDataRecord userData;
	}
}
