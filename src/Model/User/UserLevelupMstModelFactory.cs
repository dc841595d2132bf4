/*
 * Turns a user level-up master record into a UserLevelupMstModel. A null record gives a null
 * model, so a level lookup with no match yields null rather than a model wrapping null.
 */
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    public class UserLevelupMstModelFactory : AriesSingleton<UserLevelupMstModelFactory>
    {
        /// <summary>
        /// UserLevelupMstModelインスタンスの生成.
        /// Datasourceからインスタンスを作りたい場合はこれを推奨.
        /// </summary>
        /// <returns>The instantiate.</returns>
        /// <param name="userLevelupMstRecord">User levelup mst record.</param>
        public UserLevelupMstModel Instantiate(Alice.Data.Mst.UserLevelupMstRecord userLevelupMstRecord)
        {
            if (userLevelupMstRecord == null)
                return null;

            return new UserLevelupMstModel(userLevelupMstRecord);
        }
    }
}
