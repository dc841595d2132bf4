/*
 * Supplies the user's name change history, reading local records first and asking the server only
 * when that list is null or empty. GetAllUserNameChangeLog is a coroutine. It starts
 * ProfileApi.GetUserNameChangeLogList, waits until either callback sets isFinished and then hands
 * the list to the caller. On success the list is read again from local storage after the request
 * rather than taken from the response. GetAll and GetByRecord both map records one to one through
 * the factory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Core.Local;
using Aries.Common;
using Alice.Net.Http.Profile;
using Aries.Http;
using RenvaNix.Util;

namespace Alice.Model.User
{
    public class UserNameChangeLogModelRepository : AriesSingleton<UserNameChangeLogModelRepository>
    {
        /// <summary>
        /// すべてのユーザーネーム変更履歴を取得します.
        /// </summary>
        /// <returns>The all user name change logs.</returns>
        /// <param name="callback">Callback.</param>
        /// <param name="onError">On error.</param>
        public IEnumerator GetAllUserNameChangeLog(Action<List<UserNameChangeLogModel>> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            bool isFinished = false;
            var userNameChangeLogModelList = Instance.GetAll();
            
            // An empty list counts as missing, so a user with no name changes triggers a server
            // request on every call.
            if (CollectionUtil.IsNullOrEmpty(userNameChangeLogModelList))
            {
                //　ローカルに無い場合はサーバから取得する
                ProfileApi.GetUserNameChangeLogList((res)=> 
                 {
                    // The list is reread from the local store, so the caller only sees what that
                    // store holds once the request's success callback runs.
                    userNameChangeLogModelList = Instance.GetAll();
                    isFinished = true;
                }, (errors) =>
                {
                    // The error path also sets the flag, so the coroutine resumes after a failure
                    // instead of waiting forever.
                    isFinished = true;
                    if (onError != null) onError(errors);
                });
            }
            else 
            {
                // Local data was found, so no request is made and the wait below ends at once.
                isFinished = true;    
            }

            // isFinished is set on success and on failure; after a failure the callback receives
            // the local list.
            yield return new UnityEngine.WaitUntil(() => { return isFinished; });
            callback(userNameChangeLogModelList);
        }
        
        /// <summary>
        /// ユーザーネーム変更履歴を取得します.
        /// </summary>
        /// <returns></returns>
        private List<UserNameChangeLogModel> GetAll()
        {
            var records = Rdb.Instance.GetDataSync<Alice.Data.User.UserNameChangeLogRecord>();
            return records.Select(record => UserNameChangeLogModelFactory.Instance.Create(record)).ToList();
        }
        
        /// <summary>
        /// ユーザーネーム変更履歴リストからユーザーネーム変更履歴リストモデル.
        /// </summary>
        /// <returns>The by record.</returns>
        /// <param name="recordList">Record list.</param>
        public List<UserNameChangeLogModel> GetByRecord(Alice.Data.User.UserNameChangeLogRecord[] recordList)
        {
            // The output keeps the array's order. A null array makes Select throw
            // ArgumentNullException.
            return recordList.Select(record => UserNameChangeLogModelFactory.Instance.Create(record)).ToList();
        }
    }
}
