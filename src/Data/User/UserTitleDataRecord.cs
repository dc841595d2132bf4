/*
 * Links a user to one title with creation and update times; no field is marked as a key.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.User
{
    public class UserTitleDataRecord : RecordBase
    {
        public int userTitleDataId { get; set; }
        public int userId { get; set; }
        public int userTitleMstId { get; set; }
        public DateTime createdTime { get; set; }
        public DateTime updatedTime { get; set; }
    }
}
