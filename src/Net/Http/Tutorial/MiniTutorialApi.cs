/*
 * Wraps two mini-tutorial endpoints. Each one posts through AppMsgPackDataApi.Post and runs a
 * local save step before the caller's callback. Fetching user data hands the response to the
 * mini-tutorial repository. Finishing a mini tutorial wipes the cached UserMiniTutorialDataRecord
 * rows and re-registers the server's reply, so the local copy is replaced rather than merged.
 */
namespace Alice.Net.Http.Tutorial
{
    using System;
    using System.Collections.Generic;
    using RenvaNix.Util;
    using RenvaNix.Core.Local;
    using Aries.Http;
    using Aries.Common;
    using Alice.Net.Http.Common;
    using Alice.Data.Tutorial;
    using Alice.Model.Tutorial;

    public class MiniTutorialApi
    {
        /// <summary>
        /// The whole response, not its individual records, is handed to the repository on success.
        /// </summary>
        [MsgpackTypemap]
        public class GetUserMiniTutorialDataRes : AppResBase
        {
            public UserMiniTutorialDataRecord userMiniTutorialData;
            public UserMiniTutorialDisableMessageRecord userMiniTutorialDisableMessage;
        }

        private const string GetUserMiniTutorialDataUrl = "/api/tutorial/get_user_mini_tutorial_data";

        public static void GetUserMiniTutorialData(
            Action<GetUserMiniTutorialDataRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            // This runs before the caller's callback because saveCallback + callback builds a
            // delegate that invokes its parts in order. When callback is null the combination is
            // just saveCallback, so the save still happens.
            Action<GetUserMiniTutorialDataRes> saveCallback = (res) =>
            {
                AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.UpdateMiniTutorialDataRecord(res);
            };

            AppMsgPackDataApi.Post(
                GetUserMiniTutorialDataUrl,
                saveCallback + callback,
                onError:onError,
                isBackgroundConnection: true
            );
        }

        //--------------------------------------------------
        // ミニチュートリアル終了処理を実行する
        //--------------------------------------------------
        [MsgpackTypemap]
        public class FinishMiniTutorialReq : AppReqBase
        {
            public int miniTutorialMstId;
        }

        [MsgpackTypemap]
        public class FinishMiniTutorialRes : AppResBase
        {
            public bool success;
            public string message;
            public UserMiniTutorialDataRecord userMiniTutorialData;
        }

        private const string FinishMiniTutorialUrl = "/api/tutorial/finish_mini_tutorial";

        public static void FinishMiniTutorial(
            int miniTutorialMstId,
            Action<FinishMiniTutorialRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
        )
        {
            // Clearing every UserMiniTutorialDataRecord first keeps rows the server no longer
            // reports from lingering after the response is registered, so the delete must precede
            // the registration.
            Action<FinishMiniTutorialRes> saveCallback = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<UserMiniTutorialDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            var req = new FinishMiniTutorialReq
            {
                miniTutorialMstId = miniTutorialMstId,
            };

            AppMsgPackDataApi.Post<FinishMiniTutorialReq, FinishMiniTutorialRes>(
                FinishMiniTutorialUrl,
                req,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true
            );
        }
    }
}
