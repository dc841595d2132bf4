using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    /// <summary>
    /// 所持ユーザー称号データモデルファクトリー.
    /// </summary>
    public class UserTitleDataModelFactory : AriesSingleton<UserTitleDataModelFactory>
    {
        /// <summary>
        /// 所持ユーザー称号データモデルの生成.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="userTitleDataRecord">User title data record.</param>
        public UserTitleDataModel Create(Alice.Data.User.UserTitleDataRecord userTitleDataRecord)
        {
            return new UserTitleDataModel(userTitleDataRecord);
        }

    }
}
