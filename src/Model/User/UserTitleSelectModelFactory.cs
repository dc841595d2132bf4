/*
 * Builds a UserTitleSelectModel around the given list; the constructor stores the same list
 * reference rather than a copy.
 */
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.User
{
    public class UserTitleSelectModelFactory : AriesSingleton<UserTitleSelectModelFactory>
    {
        public UserTitleSelectModelFactory() { }

        public UserTitleSelectModel Create(List<UserTitleModel> userTitleModelList)
        {
            return new UserTitleSelectModel(userTitleModelList);
        }
    }
}
