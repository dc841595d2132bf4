using System;
using UnityEngine;
using RenvaNix.Core.Local;
using Aries.Common;
using Alice.View.Common;

namespace Alice.Model.User
{
    /// <summary>
    /// ユーザー称号マスターデータモデル.
    /// </summary>
    public class UserTitleMstModel
    {
        /// <summary>
        /// Never null after construction, because a missing record is replaced by an empty default
        /// one.
        /// </summary>
        private Alice.Data.Mst.UserTitleMstRecord userTitleMstRecord;

        /// <summary>
        /// コンストラクタ.　nullの場合は、初期化する.
        /// </summary>
        /// <param name="userTitleMstRecord">User title mst record.</param>
        public UserTitleMstModel(Alice.Data.Mst.UserTitleMstRecord userTitleMstRecord)
        {
            // Replacing null with an empty record lets a title with no master entry still be read;
            // its getters return the type's defaults.
            if (userTitleMstRecord == null)
                userTitleMstRecord = new Alice.Data.Mst.UserTitleMstRecord();
            
            this.userTitleMstRecord = userTitleMstRecord;
        }

        /// <summary>
        /// ユーザー称号マスターデータｉｄ.
        /// </summary>
        /// <value>The user title mst identifier.</value>
        public int UserTitleMstId
        {
            get { return userTitleMstRecord.userTitleMstId; }
        }

        /// <summary>
        /// ユーザー称号名.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return userTitleMstRecord.name; }
        }
           
        /// <summary>
        /// 称号の詳細説明.
        /// </summary>
        /// <value>The detail.</value>
        public string Detail
        {
            get { return userTitleMstRecord.detail; }
        }

        /// <summary>
        /// アセットバンドル名
        /// </summary>
        /// <value>The asset bundle name.</value>
        public string AssetBundleName
        {
            get { return userTitleMstRecord.assetBundleName; }
        }

        /// <summary>
        /// リソース名
        /// </summary>
        /// <value>The name of the resource.</value>
        public string ResourceName
        {
            get { return userTitleMstRecord.resourceName; }
        }
    
        /// <summary>
        /// 持続時間
        /// </summary>
        /// <value>The limit time.</value>
        public DateTime LimitTime
        {
            // Returned as stored; this model does not compare it with the current time.
            get { return userTitleMstRecord.limitTime; }
        }    

        /// <summary>
        /// 生成時間.
        /// </summary>
        /// <value>The created time.</value>
        public DateTime CreatedTime
        {
            get { return userTitleMstRecord.createdTime; }
        }
    }
}
