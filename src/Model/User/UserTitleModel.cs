using UnityEngine;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    /// <summary>
    /// ユーザー称号モデル.
    /// </summary>
    public class UserTitleModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Alice.Model.User.UserTitleModel"/> class.
        /// </summary>
        /// <param name="isSet">If set to <c>true</c> is set.</param>
        /// <param name="userTitleDataModel">User title data model.</param>
        /// <param name="userTitleMstModel">User title mst model.</param>
        public UserTitleModel(bool isSet, UserTitleDataModel userTitleDataModel, UserTitleMstModel userTitleMstModel)
        {
            // IsSet is fixed when the model is built; when the equipped title changes, rebuild
            // through the factory's Create overloads.
            IsSet = isSet;
            this.UserTitleDataModel = userTitleDataModel;
            this.UserTitleMstModel = userTitleMstModel;
        }

        /// <summary>
        /// Gets the user title data model.
        /// </summary>
        /// <value>The user title data model.</value>
        public UserTitleDataModel UserTitleDataModel{ get; private set;}

        /// <summary>
        /// Gets the user title mst model.
        /// </summary>
        /// <value>The user title mst model.</value>
        public UserTitleMstModel  UserTitleMstModel{ get; private set;}

        /// <summary>
        /// 現在設定中のユーザー称号かどうか
        /// </summary>
        /// <value><c>true</c> if this instance is set; otherwise, <c>false</c>.</value>
        public bool IsSet { get; private set; }

        /// <summary>
        /// ユーザー称号リセットモデルのユーザー称号マスターデータ.
        /// </summary>
        public int ResetUserTitleMstId
        {
            // Constant 0 is the master id used for the reset (no title) entry.
            get { return 0; }
        }

    }
}
