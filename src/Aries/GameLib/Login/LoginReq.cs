using Aries.Http;
using UnityEngine;

namespace Aries.GameLib.Login
{
    /// <summary>
    /// The login request's platform helpers: which OS and which store the build runs on.
    /// </summary>
    public class LoginReq : ReqBase, TelvonexReqBase
    {
        public static OsType GetOsType()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer ? OsType.iOS : OsType.Android;
        }

        /// <summary>
        /// Apple on iOS, Google on Android; None elsewhere (the editor).
        /// </summary>
        public static StoreType GetStoreType()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    return StoreType.Apple;
                case RuntimePlatform.Android:
                    return StoreType.Google;
                default:
                    return StoreType.None;
            }
        }
    }
}
