/*
 * Fetches collection data from the server, either for the player as a whole or for one member ID.
 * Both overloads post to the same endpoint, one with no request body and one with a body. Each
 * combines an empty finishRead delegate with the caller's callback, so the response goes straight
 * to the caller and nothing is written locally.
 */
using System;
using System.Collections;
using Alice.Net.Http.Common;
using MsgPack.Serialization;
using UnityEngine;
using Alice.Data.Collection;
using System.Collections.Generic;
using Aries.Http;

namespace Alice.Net.Http.Collection
{
    public class CollectionApi
    {
        const string GetCollectionDataUrl = "/api/collection/get_alice_collection_data";

        /// <summary>
        /// コレクションデータ取得
        /// </summary>
        public static void GetCollectionData(Action<GetCollectionDataRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            Action<GetCollectionDataRes> finishRead = delegate(GetCollectionDataRes res){
            };
            // finishRead + callback builds a multicast delegate that runs finishRead first and
            // then callback. If callback is null, the combination is just finishRead and the
            // response is silently dropped.
            AppMsgPackDataApi.Post(GetCollectionDataUrl, finishRead + callback, onError,false);
        }

        /// <summary>
        /// メンバー指定コレクションデータ取得
        /// </summary>
        public static void GetCollectionData(int akbMemberMstId, Action<GetCollectionDataRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            Action<GetCollectionDataRes> finishRead = delegate(GetCollectionDataRes res){
            };

            GetCollectionDataReq request = new GetCollectionDataReq();
            request.akbMemberMstId = akbMemberMstId;
            AppMsgPackDataApi.Post<GetCollectionDataReq, GetCollectionDataRes>(GetCollectionDataUrl, request, finishRead + callback, onError);
        }
        
    }

    [MsgpackTypemapAttribute]
    public class GetCollectionDataReq : AppReqBase
    {
        public int akbMemberMstId;   // メンバーID
    }

    /// <summary>
    /// レスポンスBody格納クラス
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GetCollectionDataRes : AppResBase
    {
        public CollectionDataRecord[] collectionDataList;   // メンバー一覧データ
    }
}
