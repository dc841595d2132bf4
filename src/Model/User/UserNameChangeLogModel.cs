/*
 * Holds one user name change log record in a public field and exposes no other members or logic.
 */
using RenvaNix.Core.Local;

namespace Alice.Model.User
{
    public class UserNameChangeLogModel 
    {
        public Alice.Data.User.UserNameChangeLogRecord userNameChangeLogRecord;

        public UserNameChangeLogModel(Alice.Data.User.UserNameChangeLogRecord userNameChangeLogModelRecord)
        {
            this.userNameChangeLogRecord = userNameChangeLogModelRecord;
        }
    }
}
