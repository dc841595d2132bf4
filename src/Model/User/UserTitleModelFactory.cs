using System.Collections.Generic;
using UnityEngine;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    /// <summary>
    /// ユーザー称号モデルファクトリー.
    /// </summary>
    public class UserTitleModelFactory : AriesSingleton<UserTitleModelFactory>
    {
        /// <summary>
        /// ユーザー称号を生成する.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="currentUserTitleMstId">Current user title mst identifier.</param>
        /// <param name="userTitleDataRecord">User title data record.</param>
        public UserTitleModel Create(int currentUserTitleMstId, Alice.Data.User.UserTitleDataRecord userTitleDataRecord)
        {
            // Joins the owned record with its master entry and marks it set when its master id
            // equals the current one.
            var userTitleDataModel = UserTitleDataModelFactory.Instance.Create(userTitleDataRecord);
            var userTitleMstModel = UserTitleMstModelRepository.Instance.GetByUserTitleMstId(userTitleDataRecord.userTitleMstId);
            // Compared by master id, not by owned-row id; for example current 12 and record master
            // id 12 gives true.
            var isSet = userTitleDataRecord.userTitleMstId == currentUserTitleMstId;
            return new UserTitleModel(isSet, userTitleDataModel, userTitleMstModel);
        }

        /// <summary>
        /// ユーザー称号を生成する.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="currentUserTitleMstId">Current user title mst identifier.</param>
        /// <param name="userTitleModel">User title model.</param>
        public UserTitleModel Create(int currentUserTitleMstId, UserTitleModel userTitleModel)
        {
            // Rebuilds the model to update IsSet, reusing the same data and master instances.
            var isSet = userTitleModel.UserTitleMstModel.UserTitleMstId == currentUserTitleMstId;
            return new UserTitleModel(isSet, userTitleModel.UserTitleDataModel, userTitleModel.UserTitleMstModel);
        }

        /// <summary>
        /// ユーザー称号リストを生成.
        /// </summary>
        /// <returns>The list.</returns>
        /// <param name="currentUserTitleMstId">Current user title mst identifier.</param>
        /// <param name="userTitleDataRecordList">User title data record list.</param>
        public List<UserTitleModel> CreateList(int currentUserTitleMstId, Alice.Data.User.UserTitleDataRecord[] userTitleDataRecordList)
        {
            var retList = new List<UserTitleModel>();

            // A null array throws; records are kept in their given order.
            foreach (var rec in userTitleDataRecordList)
                retList.Add(Create(currentUserTitleMstId, rec));


            return retList;
        }

        /// <summary>
        /// ユーザー称号リストを生成.
        /// </summary>
        /// <returns>The list.</returns>
        /// <param name="currentUserTitleMstId">Current user title mst identifier.</param>
        /// <param name="userTitleModelList">User title model list.</param>
        public List<UserTitleModel> CreateList(int currentUserTitleMstId, List<UserTitleModel> userTitleModelList)
        {
            var retList = new List<UserTitleModel>();

            // Returns new models in the same order; the originals are left unchanged.
            foreach (var userTitleModel in userTitleModelList)
                retList.Add(Create(currentUserTitleMstId, userTitleModel));

            return retList;
        }
    }
}
