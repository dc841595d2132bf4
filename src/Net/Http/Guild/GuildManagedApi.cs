/*
 * Declares the request and response shapes for guild management calls: renaming, changing the
 * description, moving the master role to another user, setting a title and setting GVG active
 * times. None of the requests has a guild id field; each carries only the value being changed.
 */
using Alice.Net.Http.Common;
using Alice.Data.Guild;
using Alice.Model.Guild;

namespace Alice.Net.Http.Guild
{
    [MsgpackTypemap]
    public class SetGuildNameReq : AppReqBase
    {
        public string guildName;
    }

    [MsgpackTypemap]
    public class SetGuildNameRes : AppResBase
    {
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class SetGuildDescriptionReq : AppReqBase
    {
        public string guildDescription;
    }

    [MsgpackTypemap]
    public class SetGuildDescriptionRes : AppResBase
    {
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class GuildMasterMigrationReq : AppReqBase
    {
        public int migratedUserId;
    }

    /// <summary>
    /// Unlike the other responses here, this one has no success flag. It returns guild data and the
    /// member list alongside message.
    /// </summary>
    [MsgpackTypemap]
    public class GuildMasterMigrationRes : AppResBase
    {
        public GuildDataRecord guildData;

        public GuildMemberInfo[] guildMemberList;

        public string message;
    }

    [MsgpackTypemap]
    public class SetGuildTitleReq : AppReqBase
    {
        public int guildTitleMstId;
    }

    [MsgpackTypemap]
    public class SetGuildTitleRes : AppResBase
    {
        public bool success;
        public string message;
        /// <summary>
        /// This response also includes a GuildDataRecord, so a caller can refresh its copy without
        /// another fetch.
        /// </summary>
        public GuildDataRecord guildData;
    }

    [MsgpackTypemap]
    public class SetGuildGvgActiveTimeReq : AppReqBase
    {
        /// <summary>
        /// An array of time-type codes, the same shape as GuildSearchReq.gvgTimeType.
        /// </summary>
        public int[] gvgTimeType;
    }

    [MsgpackTypemap]
    public class SetGuildGvgActiveTimeRes : AppResBase
    {
        public bool success;
        public string message;
    }
}
