/*
 * Holds guild screen constants: page sizes, minimum selection counts, popup names and display
 * strings for labels, titles, confirmations, completions and validation errors. All members are
 * const, so their values are compiled into each assembly that uses them, and a change needs those
 * assemblies rebuilt. Strings containing {0} or {1} are composite format strings; string.Format
 * throws FormatException when given fewer arguments than the highest index needs.
 */
using UnityEngine;

namespace Alice.Config
{
    public static class GuildDefine
    {
        /// <summary>
        /// ギルド一覧の1ページあたりの最大表示数
        /// </summary>
        public const int maxGuildListItemPerPage = 10;

        /// <summary>
        /// 順位表の1ページあたりの最大表示数
        /// </summary>
        public const int maxRankingListItemPerPage = 20;

        /// <summary>
        /// 順位表の最大ページ数
        /// </summary>
        public const int limitRankingPageNum = 5;

        /// <summary>
        /// ギルドマスターの贈与対象候補を取得するために、選択しておかなければならない遠征時間の最小選択個数
        /// </summary>
        public const int requiredSelectGvgTypeCount = 1;

        /// <summary>
        /// ギルドマスターの贈与対象候補を取得するために、選択しておかなければならない活動曜日の最小選択個数
        /// </summary>
        public const int requiredSelectActionTypeCount = 1;

        // リストの表示に関するラベル
        public const string guildNameAsUnavailable = "未開放公會";
        public const string guildNameAsNotAffiliation = "未隸屬公會";
        public const string unspecifiedText = "無指定";
        /// <summary>
        /// Takes the character limit as {0}; with 20, for example, the text reads as at most 20
        /// characters.
        /// </summary>
        public const string characterLimitText = "最多{0}個字";
        /// <summary>
        /// The day, week and month texts label ranking periods; rankingZeroText is a bare dash with
        /// no placeholder.
        /// </summary>
        public const string dayRankingText = "每日";
        public const string weekRankingText = "每週";
        public const string monthRankingText = "每個月";
        public const string rankingZeroText = "-";

        // シーンタイトル
        public const string sceneTitleNotAffiliationGuild = "公會（未隸屬）";
        public const string sceneTitleGuildSetting = "公會設定";

        /// <summary>
        /// ポップアップの名前
        /// </summary>
        public const string popupNameAsCreateGuild              = "GuildCreatingPopupParts";
        public const string popupNameAsRankingRankFilter        = "GuildRankSortingPopupParts";
        public const string popupNameAsRankingPeriodFilter      = "GuildPeriodSortingPopupParts";
        public const string popupNameAsGuildMemberList          = "GuildMemberListPopUpParts";
        public const string popupNameAsInvitation               = "InvitationPopupParts";
        public const string popupNameAsUserConfiguration        = "UserConfigurationPopupParts";
        public const string popupNameAsSetTitleConfirmPopup     = "GuildTitleSelectConfirmPopup";

        // Confirm Message
        public const string confirmMasterMigrationMessage       = "將權限轉讓給【{0}】。\n確定嗎？";
        /// <summary>
        /// The appoint and dismissal texts each need two arguments, the member name and then the
        /// role title, as in string.Format(text, name, role).
        /// </summary>
        public const string confirmRoleAppointMessage           = "將【{0}】任命為{1}。\n確定嗎？";
        public const string confirmRoleDismissalMessage         = "卸除【{0}】的{1}職位。\n確定嗎？";
        public const string confirmLeaveMessage                 = "確定要退出公會嗎？";
        public const string confirmDissolutionMessage           = "確定要解散公會嗎？";
        public const string confirmRemoveMemberMessage          = "要將{0}除名嗎？";

        public const string confirmJoinRequestMessage           = "申請加入【{0}】。\n確定嗎？";
        /// <summary>
        /// This constant's string continues on the next line and takes one argument, the guild
        /// being applied to.
        /// </summary>
        public const string confirmJoinRequestMessageWhenRequestedOtherGuild
            = "確定取消申請中的公會要求，\n對【{0}】發送新的申請入會要求嗎？";
        public const string confirmJoinRequestCancelMessage     = "取消對【{0}】的申請入會要求。\n確定嗎？";
        public const string confirmJoinRequestApprovalMessage   = "要允許【{0}】加入嗎？";
        public const string confirmJoinRequestDenyMessage       = "要拒絕【{0}】加入嗎？";

        /// <summary>
        /// Each invitation text takes one name; in the approve and deny texts it is the sender of
        /// the invitation.
        /// </summary>
        public const string confirmInvitationMessage            = "要邀請【{0}】加入嗎？";
        public const string confirmInvitationCancelMessage      = "要取消對【{0}】\n的邀請嗎？";
        public const string confirmInvitationApprovalMessage    = "答應【{0}】發出的邀請。\n確定嗎？";
        public const string confirmInvitationDenyMessage        = "拒絕【{0}】發出的邀請。\n確定嗎？";
        
        // Done Message
        public const string doneMasterMigrationMessage          = "已轉讓權限。";
        /// <summary>
        /// Apart from doneRemoveMemberMessage, the completion texts have no placeholder and can be
        /// shown as they are.
        /// </summary>
        public const string doneRoleAppointMessage              = "已任命。";
        public const string doneRoleDismissalMessage            = "已卸除職位。";
        public const string doneChangeConfigurationMessage      = "已變更公會資訊。";
        public const string doneGvgPushCallConfigurationMessage = "已變更通知留言。";
        public const string doneLeaveMessage                    = "已退出公會。";
        public const string doneDissolutionMessage              = "已解散公會。";
        /// <summary>
        /// Takes the removed member's name as {0}.
        /// </summary>
        public const string doneRemoveMemberMessage             = "已將{0}除名。";

        /// <summary>
        /// The two invitation-setting results differ by whether waiting for invitations was
        /// switched on.
        /// </summary>
        public const string doneInvitationConfigMessageInvitationSearch =  "已設定為等待公會邀請。\n當有邀請寄來時，將會在首頁通知您。";
        public const string doneInvitationConfigMessageNotInvitationSearch =  "已反映個人設定。";
        
        public const string doneGuildUserConfigMessage = "已設定個人設定。\n當有邀請寄來時，將會在首頁通知您。";
        public const string doneCreateGuildMessage = "已創立公會。";

        // Validate Error Message
        public const string validateErrorGuildName                  = "請輸入{0}個字以上，且在{1}個字以內。";
        /// <summary>
        /// The guild name text above takes a minimum and then a maximum length; the description and
        /// notice comment texts take only a maximum.
        /// </summary>
        public const string validateErrorGuildDescription           = "公會留言最多僅能{0}個字。";
        public const string validateErrorGvgPushCallComment         = "通知留言請輸入{0}個字以內。";
        /// <summary>
        /// Both array texts take the number of items that must be selected.
        /// </summary>
        public const string validateErrorGvgTypeArray               = "競技場時間必須選擇{0}項目。";
        public const string validateErrorActionTypeArray            = "必須選擇{0}項目以上";

    }
}
