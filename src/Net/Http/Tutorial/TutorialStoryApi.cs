/*
 * Fetches tutorial story master lists for either the main tutorial or a mini tutorial. Both
 * methods post the same GetTutorialStoryMstListReq to one endpoint and differ only in the type
 * code and in which id fills objectId. Their save steps are empty, so neither stores anything
 * locally and the list reaches only the caller's callback.
 */
namespace Alice.Net.Http.Tutorial
{
    using System;
    using System.Collections.Generic;
    using RenvaNix.Util;
    using RenvaNix.Core.Local;
    using Aries.Http;
    using Aries.Common;
    using Alice.Data.Mst;
    using Alice.Net.Http.Common;

    public class TutorialStoryApi
    {
        private const string TutorialUrl = "/api/tutorial/";

        //--------------------------------------------------
        //　チュートリアルストーリー
        //--------------------------------------------------
        [MsgpackTypemap]
        public class GetTutorialStoryMstListReq : AppReqBase
        {
            /// <summary>
            /// Selects which kind of id objectId holds; the two methods below send 1 and 2.
            /// </summary>
            public int type;
            /// <summary>
            /// Holds a tutorialMstId when type is 1 and a miniTutorialMstId when type is 2.
            /// </summary>
            public int objectId;
        }

        [MsgpackTypemap]
        public class GetTutorialStoryMstListRes : AppResBase
        {
            public TutorialStoryMstRecord[] tutorialStoryMstList;
        }

        private const string GetTutorialStoryMstListUrl = "/api/tutorial/get_tutorial_story_mst_list";

        /// <summary>
        /// For example, a tutorialMstId of 4 is sent as type 1 with objectId 4.
        /// </summary>
        public static void GetTutorialStoryMstList(
            int tutorialMstId,
            Action<GetTutorialStoryMstListRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            Action<GetTutorialStoryMstListRes> saveCallback = (res) =>
            {

            };

            GetTutorialStoryMstListReq req = new GetTutorialStoryMstListReq()
            {
                type = 1, // 1：チュートリアル
                objectId = tutorialMstId,
            };

            AppMsgPackDataApi.Post(GetTutorialStoryMstListUrl,
                req,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true);
        }

        //--------------------------------------------------
        //　ミニチュートリアルストーリー
        //--------------------------------------------------
        public static void GetMiniTutorialStoryMstList(
            int miniTutorialMstId,
            Action<GetTutorialStoryMstListRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            // Even though this save step is empty, combining it with a null callback still yields
            // a non-null delegate for Post.
            Action<GetTutorialStoryMstListRes> saveCallback = (res) =>
            {

            };

            GetTutorialStoryMstListReq req = new GetTutorialStoryMstListReq()
            {
                type = 2, // 2：ミニチュートリアル
                objectId = miniTutorialMstId,
            };

            AppMsgPackDataApi.Post(GetTutorialStoryMstListUrl,
                req,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true);
        }
    }
}
