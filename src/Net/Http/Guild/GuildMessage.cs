/*
 * Request and response message types for guild calls; each request derives from AppReqBase, each
 * response from AppResBase, and the message classes are tagged MsgpackTypemap. Requests carry only
 * ids or text, for example a guild id or a user id to act on. Responses return either a success
 * flag with a message, or refreshed records such as guild data and member lists. Most actions come
 * as a Req and Res pair with matching names.
 */
using Alice.Data.Guild;
using Alice.Data.User;
using Alice.Model.Guild;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Guild
{
    //ギルド作成
    [MsgpackTypemap]
    public class CreateGuildReq : AppReqBase
    {
        public string guildName;
        public string guildDescription;
    }

    [MsgpackTypemap]
    public class CreateGuildRes : AppResBase
    {
        /// <summary>
        /// Creation returns a flag and the new guild's id, the same kind of id that GuildDataReq
        /// and GuildMemberListReq take.
        /// </summary>
        public bool isSuccess;
        public int guildDataId;
    }

    //ギルドデータ取得
    [MsgpackTypemap]
    public class GuildDataReq : AppReqBase
    {
        public int guildDataId;
    }

    [MsgpackTypemap]
    public class GuildDataRes : AppResBase
    {
        public GuildDataRecord guildData; //ギルドデータ
        public GuildOwnDataRecord guildOwnData; //ギルド自作情報
        public GuildUserConfigDataRecord myGuildUserConfigData; //自分のギルドユーザー設定データ
        public GvgEventRankingDataRecord gvgEventRankingData; //ギルド対抗戦ランキングデータ
    }

    //ギルドメンバー一覧
    [MsgpackTypemap]
    public class GuildMemberListReq : AppReqBase
    {
        public int guildDataId; //ギルドデータID
    }

    [MsgpackTypemap]
    public class GuildMemberListRes : AppResBase
    {
        /// <summary>
        /// Member entries are GuildMemberInfo values, the same type that the removal and approval
        /// responses return.
        /// </summary>
        public GuildMemberInfo[] guildMemberList; //ギルドメンバー情報一覧
    }

    //入会(参加申請)
    [MsgpackTypemap]
    public class GuildJoinRequestReq : AppReqBase
    {
        public int guildDataId;
    }

    [MsgpackTypemap]
    public class GuildJoinRequestRes : AppResBase
    {
        /// <summary>
        /// A join request returns only a flag and message, not updated guild data.
        /// </summary>
        public bool success;
        public string message; //メッセージ
    }

    //除名
    [MsgpackTypemap]
    public class GuildMemberRemoveReq : AppReqBase
    {
        public int guildDataId;
        public int removeUserId;
    }

    [MsgpackTypemap]
    public class GuildMemberRemoveRes : AppResBase
    {
        /// <summary>
        /// Removal returns the updated guild and the full member list, so a caller can redraw
        /// without a separate GuildMemberListReq.
        /// </summary>
        public GuildDataRecord guildData; //更新後のギルドデータ
        public GuildMemberInfo[] guildMemberList; //ギルドメンバー情報一覧
        public string message; //メッセージ
    }

    //脱退
    [MsgpackTypemap]
    public class GuildLeaveRes : AppResBase
    {
        public bool success;
        public string message; //メッセージ
    }

    //承認
    [MsgpackTypemap]
    public class GuildJoinRequestApprovalReq : AppReqBase
    {
        /// <summary>
        /// Approval names only the applicant's user id, with no guild id, unlike
        /// GuildMemberRemoveReq.
        /// </summary>
        public int joinUserId;
    }

    [MsgpackTypemap]
    public class GuildJoinRequestApprovalRes : AppResBase
    {
        public GuildDataRecord guildData; //更新後のギルドデータ
        public GuildMemberInfo[] guildMemberList; //ギルドメンバー情報一覧
        public string message; //メッセージ
    }

    //拒否
    [MsgpackTypemap]
    public class GuildJoinRequestDenyReq : AppReqBase
    {
        /// <summary>
        /// Denial also takes only the applicant's id. Unlike approval, it returns just a flag and
        /// message.
        /// </summary>
        public int denyUserId;
    }

    [MsgpackTypemap]
    public class GuildJoinRequestDenyRes : AppResBase
    {
        public bool success;
        public string message; //メッセージ
    }

    //参加申請一覧
    [MsgpackTypemap]
    public class GuildJoinRequestListReq : AppReqBase
    {
    }

    [MsgpackTypemap]
    public class GuildJoinRequestListRes : AppResBase
    {
        public GuildJoinRequestData[] guildJoinRequestList; //参加申請情報一覧
    }

    /// <summary>
    /// The element type of guildJoinRequestList, combining one applicant's user record, guild
    /// settings and totalPower.
    /// </summary>
    public class GuildJoinRequestData
    {
        public UserDataRecord userData; //参加申請ユーザー情報
        public GuildUserConfigDataRecord guildUserConfigData; //参加申請ユーザーギルド情報
        public int totalPower; //参加申請ユーザー総合戦闘力
        public string guildName; //参加申請ギルド名
    }

    //参加申請しているギルドリスト
    [MsgpackTypemap]
    public class UserJoinRequestListReq : AppReqBase
    {
    }

    [MsgpackTypemap]
    public class UserJoinRequestListRes : AppResBase
    {
        /// <summary>
        /// Each guild applied to comes back as a full GuildDataRecord, not just an id.
        /// </summary>
        public GuildDataRecord[] guildDataList;
    }
    
    //参加申請取りやめ
    [MsgpackTypemap]
    public class UserJoinRequestCancelReq : AppReqBase
    {
        /// <summary>
        /// The guild id picks which pending application to withdraw.
        /// </summary>
        public int guildDataId;
    }

    [MsgpackTypemap]
    public class UserJoinRequestCancelRes : AppResBase
    {
        public bool success;
        public string message; //メッセージ
    }
    
    // ギルド解散申請
    [MsgpackTypemap]
    public class GuildRemoveRequestReq : AppReqBase
    {
    }

    [MsgpackTypemap]
    public class GuildRemoveRequestRes : AppResBase
    {
        public bool success;
        public string message; //メッセージ
    }

    // ギルド肩書リスト取得
    [MsgpackTypemap]
    public class GuildTitleListReq : AppReqBase
    {
        public int guildDataId; //ギルドID
    }

    [MsgpackTypemap]
    public class GuildTitleListRes : AppResBase
    {
        /// <summary>
        /// Titles come back as an array of GuildTitleDataRecord for the guild given in the request.
        /// </summary>
        public GuildTitleDataRecord[] guildTitleDataList; //ギルド肩書一覧
    }
}
