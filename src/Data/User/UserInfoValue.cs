/*
 * Keeps a user id and a guild id as a stored value.
 */
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;

namespace Alice.Data.User
{
    [System.Serializable]
    [MsgpackTypemap]
    public class UserInfoValue : StoredValueBase
    {
        public int userId;
        public int guildId;

    }
}
