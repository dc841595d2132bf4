/*
 * Finds the level-up master model for a given user level in the local relational store, delegating
 * construction and null handling to the factory.
 */
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using AG.Net;
using Alice.Net.Http.User;
using Aries.Http;
using Alice.Net.Http.Mission;

namespace Alice.Model.User
{
    public class UserLevelupMstModelRepository : AriesSingleton<UserLevelupMstModelRepository>
    {
        /// <summary>
        /// レベルからUserLevelupMstModelを取得.
        /// </summary>
        /// <returns>The by level.</returns>
        /// <param name="level">Level.</param>
        public UserLevelupMstModel GetByLevel(int level)
        {
            // Filters stored records by level and takes the first. For an unknown level
            // FirstOrDefault yields null, and Instantiate then returns null.
            var userLevelupMstRecord = Rdb.Instance.GetDataSync<Alice.Data.Mst.UserLevelupMstRecord>(record => record.level == level).FirstOrDefault();
            return UserLevelupMstModelFactory.Instance.Instantiate(userLevelupMstRecord);
        }
    }
}
