using System;
using UnityEngine;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    /// <summary>
    /// 所持ユーザー称号データモデル.
    /// </summary>
    public class UserTitleDataModel
    {
        /// <summary>
        /// Wraps one title the player owns; getters read straight from the record.
        /// </summary>
        private Alice.Data.User.UserTitleDataRecord userTitleDataRecord;

        public UserTitleDataModel(Alice.Data.User.UserTitleDataRecord userTitleDataRecord)
        {
            this.userTitleDataRecord = userTitleDataRecord;
        }

        /// <summary>
        /// ユーザー称号ID
        /// </summary>
        /// <value>The user title data identifier.</value>
        public int UserTitleDataId
        {
            // Id of this owned-title row, as opposed to UserTitleMstId, which points to the title
            // master entry.
            get { return userTitleDataRecord.userTitleDataId; }
        }

        /// <summary>
        /// ユーザーID
        /// </summary>
        /// <value>The user identifier.</value>
        public int UserId
        {
            get { return userTitleDataRecord.userId; }
        }

        /// <summary>
        /// ユーザー称号のID
        /// </summary>
        /// <value>The user title mst identifier.</value>
        public int UserTitleMstId
        {
            get { return userTitleDataRecord.userTitleMstId; }
        }
            
        /// <summary>
        /// 作成時間.
        /// </summary>
        /// <value>The created time.</value>
        public DateTime CreatedTime
        {
            get { return userTitleDataRecord.createdTime; }
        }

        /// <summary>
        /// 更新時間.
        /// </summary>
        /// <value>The updated time.</value>
        public DateTime UpdatedTime
        {
            get { return userTitleDataRecord.updatedTime; }
        }
    }
}
