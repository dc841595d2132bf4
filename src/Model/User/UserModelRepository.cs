using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using Aries.Http;
using Alice.Net.Http.User;

namespace Alice.Model.User
{
    /// <summary>
    /// Gets the player's own user model, asking the server when no local record exists.
    /// </summary>
    public class UserModelRepository : AriesSingleton<UserModelRepository>
    {
        /// <summary>
        /// ユーザーデータを取得する.
        /// </summary>
        /// <returns>The user data.</returns>
        /// <param name="callback">Callback.</param>
        /// <param name="onError">On error.</param>
        public IEnumerator GetUserData(Action<UserModel> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            // Checks the local database first; no server request is made if a record is already
            // stored.
            var user = UserModelRepository.Instance.GetOwn();
            var done = user != null && user.userDataRecord != null;

            // userが未取得なのでゲット
            if (user == null || user.userDataRecord == null)
            {
                // After the response, the record is read again from local storage, on the
                // assumption that the API call has stored it.
                UserApi.GetUserData((res)=>{

                    user = UserModelRepository.Instance.GetOwn();
                    done = true;

                }, (errors) => {
                    done = true;
                    if (onError != null) onError(errors);
                });
            }

            // Waits until the request finishes. If no record is stored afterwards, the callback
            // does not run.
            yield return new UnityEngine.WaitWhile(() => !done);
            if (user == null || user.userDataRecord == null) yield break;
            callback(user);
        }

        public void setCoin(int coinNum)
        {
            var userModel = Rdb.Instance.GetDataSync<Alice.Data.User.UserDataRecord>().FirstOrDefault();
        }

        /// <summary>
        /// 自分のUserModelを取得する.
        /// </summary>
        /// <returns>The own user model.</returns>
        public UserModel GetOwn()
        {
            // Only the first stored user record is used as the player's own.
            var userModel = Rdb.Instance.GetDataSync<Alice.Data.User.UserDataRecord>().FirstOrDefault();
            return UserModelFactory.Instance.Instantiate(userModel);
        }

        /// <summary>
        /// UserDataRecordからUserModelを取得する.
        /// </summary>
        /// <returns>The by record.</returns>
        /// <param name="userData">User data.</param>
        public UserModel GetByRecord(Alice.Data.User.UserDataRecord userData)
        {
            return UserModelFactory.Instance.Instantiate(userData);
        }

    }
}
