/*
 * Assembles a UserModel from a user data record, the stored user config value and the level-up
 * master row for that record's level.
 */
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    /// <summary>
    /// UserModelのファクトリークラス.
    /// </summary>
    public class UserModelFactory : AriesSingleton<UserModelFactory>
    {
        /// <summary>
        /// UserModelインスタンスの生成.
        /// Datasourceからインスタンスを作りたい場合はこれを推奨.
        /// </summary>
        /// <returns>The instantiate.</returns>
        /// <param name="userDataRecord">User data record.</param>
        public UserModel Instantiate(Alice.Data.User.UserDataRecord userDataRecord)
        {
            if (userDataRecord == null)
                return null;

            var config = Kvs.Instance.GetDataSync<Alice.Data.User.UserConfigValue>();
            // The lookup matches the record's current level. Whatever Find returns, including no
            // match, is passed to the model without a check.
            var levelup = Rdb.Instance.GetDataSync<Alice.Data.Mst.UserLevelupMstRecord>().Find(r => r.level == userDataRecord.level);
            return new UserModel(userDataRecord, config, levelup);
        }
    }
}
