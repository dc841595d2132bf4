/*
 * Fetches user data from one endpoint in two ways. Without a body, the reply replaces the cached
 * UserDataRecord rows. With a userId, the reply is passed straight to the caller without being
 * stored.
 */
namespace Alice.Net.Http.User
{
    using System;
    using System.Collections.Generic;
    using RenvaNix.Util;
    using RenvaNix.Core.Local;
    using Aries.Http;
    using Aries.Common;
    using Alice.Net.Http.Common;
    using Alice.Data.User;

    [MsgpackTypemap]
    public class UserDataReq : AppReqBase
    {
        /// <summary>
        /// Only the second GetUserData overload sends this request.
        /// </summary>
        public int userId;

    }

    [MsgpackTypemap]
    public class UserDataRes : AppResBase
    {
        public UserDataRecord userData;
    }

    public class UserApi
    {
        private const string GetUserDataUrl = "/api/user/get_user_data";

        /// <summary>
        /// Returns the ITelvonexAPI handle produced by Post, which the userId overload discards.
        /// </summary>
        public static ITelvonexAPI GetUserData(Action<UserDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<UserDataRes> saveCallback = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            return AppMsgPackDataApi.Post(
                GetUserDataUrl,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true);
        }

        /// <summary>
        /// saveCallback only forwards to callback, so callback must be non-null, and the reply is
        /// never written to Rdb.
        /// </summary>
        public static void GetUserData(int userId, Action<UserDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<UserDataRes> saveCallback = (res) =>
            {
                callback(res);
            };

            UserDataReq req = new UserDataReq()
            {
                userId = userId,
            };

            AppMsgPackDataApi.Post(
                GetUserDataUrl,
                req,
                saveCallback,
                onError: onError,
                isBackgroundConnection: true
                );
        }

    }
}
