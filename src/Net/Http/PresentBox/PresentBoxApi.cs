/*
 * Lists and claims presents through MessagePack POSTs. GetPresentData forwards the present list to
 * an optional callback. ReceivePresent sends the chosen present ids, then updates local state from
 * the reply: the user record, items and character cache, with the card and collection tables
 * emptied. It then asks CoinApi to fetch coins and calls back only once that fetch completes.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Aries.Common;
using RenvaNix.Core.Local;

using Aries.Http;
using Alice.Core;
using Alice.Manager;
using Alice.Net;
using Alice.Net.Http.Common;
using Alice.Net.Http.Coin;
using Alice.Net.Http.Item;
using Alice.Net.Http.Character;
using Alice.Net.Http.User;
using Alice.Data;
using Alice.Data.Card;
using Alice.Data.Character;
using Alice.Data.Collection;
using Alice.Data.Item;
using Alice.Data.User;
using Alice.Data.PresentBox;


using MsgPack;
using MsgPack.Serialization;

namespace Alice.Net.Http.PresentBox
{
    [MsgpackTypemap]
    public class GainPresentReq: AppReqBase
	{
		public int[] presentDataId;
	}

	[MsgpackTypemap]
	public class GetPresentDataRes: AppResBase
    {
        /// <summary>
        /// Both arrays hold PresentBoxDataRecord. GetPresentData passes them on without caching.
        /// </summary>
        public PresentBoxDataRecord[] presentData;
        public PresentBoxDataRecord[] gainPresentData;
	}	

	/// <summary>
	/// PresentBoxApi.
	/// </summary>
	public class PresentBoxApi
	{
		const string GetPresentDataUrl = "/api/present/get_present_data";
        const string GainPresentUrl = "/api/present/gain_present";

        [MsgpackTypemap]
        public class ReceivePresentReq : AppReqBase
        {
            public int[] presentDataId;
        }

        [MsgpackTypemap]
        public class ReceivePresentRes : AppResBase
        {
            /// <summary>
            /// ReceivePresent itself reads only userData, itemDataList and characterDataList. The
            /// remaining fields reach the caller only through the reply object.
            /// </summary>
            public int gainCount;
            public ReceiveList[] gainList;
            public ItemDataRecord[] itemDataList;
            public CardDataRecord[] cardDataList;
            public UserDataRecord userData;
            public CharacterDataRecord[] characterDataList;
            public int[] releaseCharacterMstIdList;
            public bool isItemReceivedFailure;
            public bool isCardReceivedFailure;
            public bool isMoneyReceivedFailure;
            public bool isTruncateDateOverData;
            public int exchangeCharacterFreeCoin;
            public int exchangeLimitBreakItemFreeCoin;
        }

        public class ReceiveList
        {
            public int objectType;
            public int objectId;
            public int num;
        }


        /// <summary>
        /// GetPresentData.
        /// </summary>
        public static void GetPresentData(
			Action<GetPresentDataRes> callback = null,
			Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// Empty. Delegate.Combine returns it alone when callback is null.
			Action<GetPresentDataRes> orgSuccess = res =>
			{
			};
			
			AppMsgPackDataApi.Post<GetPresentDataRes>(
				GetPresentDataUrl,
				(Action<GetPresentDataRes>)Delegate.Combine(orgSuccess, callback),
				onError);
		}

        /// <summary>
        /// ReceivePresent.
        /// </summary>
        public static void ReceivePresent(
            int[] presentDataId,
            Action<ReceivePresentRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new ReceivePresentReq();
            // The id array is sent as given. Null or empty arrays are not checked here.
            req.presentDataId = presentDataId;

            Action<ReceivePresentRes> orgSuccess = res =>
            {
                // res.userData is dereferenced here and in the two log calls below, so the reply
                // must include it.
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
                
                Debug.Log(res.userData.maxDeckCardNum);
                Debug.Log(res.userData.maxSubDeckCardNum);
                ItemApi.UpdateItem(res.itemDataList);
                // Empties the local CardDataRecord table. The reply's cardDataList is not written
                // by this handler.
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();
                CharacterApi.UpdateCharacterDataListCache(res.characterDataList);
                AriesSingleton<Rdb>.Instance.DeleteAll<CollectionDataRecord>();
                CharacterApi.OnResetCache();
                // The callback is deferred into the completion action of GetCoinFromGameLib, so it
                // runs only after that coin fetch calls back.
                RenvaNix.Core.Common.SingletonMonoBehaviour<CoinApi>.Instance.GetCoinFromGameLib(() =>
                {
                    if (callback != null)
                    {
                        callback(res);
                    }
                });
            };

            // orgSuccess is passed alone, not combined, because it invokes callback itself after
            // the coin fetch.
            AppMsgPackDataApi.Post<ReceivePresentReq, ReceivePresentRes>(
                GainPresentUrl,
                req,
                orgSuccess,
                onError);
        }
	}
}
