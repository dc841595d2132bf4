/*
 * Creates UserNameChangeLogModel objects from records. The repository uses it both for locally
 * stored records and for record arrays that callers supply.
 */
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    public class UserNameChangeLogModelFactory : AriesSingleton<UserNameChangeLogModelFactory>
    {
        /// <summary>
        /// モデルを作る.
        /// </summary>
        /// <param name="userNameChangeLogRecord">User name change log record.</param>
        public UserNameChangeLogModel Create(Alice.Data.User.UserNameChangeLogRecord userNameChangeLogRecord)
        {
            return new UserNameChangeLogModel(userNameChangeLogRecord);
        }

    }
}
