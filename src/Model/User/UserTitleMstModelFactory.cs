/*
 * Wraps one UserTitleMstRecord from master data in a new UserTitleMstModel, reached through the
 * shared singleton instance.
 */
using Alice.Data.Mst;
using UniRx;
using UnityEngine;

namespace Alice.Model.User
{
    public class UserTitleMstModelFactory : Aries.Common.AriesSingleton<UserTitleMstModelFactory>
    {
		public UserTitleMstModelFactory() { }

        public UserTitleMstModel Create(UserTitleMstRecord userTitleMstRecord)
        {
            return new UserTitleMstModel(userTitleMstRecord);
        }
    }
}
