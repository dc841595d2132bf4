/*
 * Lists every owned user title record in the local relational store as UserTitleDataModel objects,
 * in the order the store returns them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    /// <summary>
    /// 所持ユーザー称号データリポジトリ.
    /// </summary>
    public class UserTitleDataModelRepository : AriesSingleton<UserTitleDataModelRepository>
    {
        /// <summary>
        /// 所持ユーザー称号モデルを全て取得.
        /// </summary>
        /// <returns>The all.</returns>
        public List<UserTitleDataModel> GetAll()
        {   
            var userTitleDataRecordList = Rdb.Instance.GetDataSync<Alice.Data.User.UserTitleDataRecord>();
            // Each record maps to exactly one model through the factory, so an empty store gives
            // an empty list.
            return userTitleDataRecordList.Select(rec => UserTitleDataModelFactory.Instance.Create(rec)).ToList();
        }
    }
}
