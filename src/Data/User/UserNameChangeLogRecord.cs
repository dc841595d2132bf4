/*
 * Logs one name change per row, keyed by userNameChangeLogId, with the old and new names and when
 * it was made.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.User
{
    public class UserNameChangeLogRecord : RecordBase
    {
        [PrimaryKey]
        public int userNameChangeLogId { get; set; }
        public int userId { get; set; }
        public string fromName { get; set; }
        public string toName { get; set; }
        public DateTime createdTime { get; set; }
    }
}
