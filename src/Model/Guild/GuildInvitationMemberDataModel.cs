/*
 * Shows a user who can be invited to a guild as read-only properties over two records taken from a
 * GuildInvitationList: the user data and the guild user config data. Total power and guild name
 * are copied at construction, and every other property reads its record on each access.
 * GvgTotalCount adds wins, losses and draws, so 5, 3 and 2 give 10.
 */
#pragma warning disable 1591

using Alice.Data.Guild;
using Alice.Data.User;
using Alice.Net.Http.Guild;
using System;

namespace Alice.Model.Guild
{
    /// <summary>
    /// 招待メンバー用ユーザーに関するデータのモデル
    /// </summary>
    public class GuildInvitationMemberDataModel
    {

        /// <summary>
        /// ユーザーデータ
        /// </summary>
        private UserDataRecord userData;

        /// <summary>
        /// ギルドユーザー構成データ
        /// </summary>
        private GuildUserConfigDataRecord guildUserConfigData;

        /// <summary>
        /// 表示用の総戦力
        /// </summary>
        public int TotalPower { get; private set; }


        /// <summary>
        /// 所属ギルド名
        /// </summary>
        public string GuildName { get; private set; }

        /// <summary>
        /// DBマスタID
        /// </summary>
        public int UserId { get { return userData.userId; } }

        /// <summary>
        /// 名前
        /// </summary>
        public string Name { get { return userData.name; } }

        /// <summary>
        /// プレイヤーレベル
        /// </summary>
        public int Level { get { return userData.level; } }

        /// <summary>
        /// 最後のアクセス日時
        /// </summary>
        public DateTime LastAccessTime { get { return userData.lastAccessTime; } }

        /// <summary>
        /// ＧＶＧ勝利数
        /// </summary>
        public int GvgWin { get { return userData.gvgWin; } }

        /// <summary>
        /// ＧＶＧ敗北数
        /// </summary>
        public int GvgLose { get { return userData.gvgLose; } }

        /// <summary>
        /// ＧＶＧ引き分け数
        /// </summary>
        public int GvgDraw { get { return userData.gvgDraw; } }

        /// <summary>
        /// キャラクターマスタ id
        /// </summary>
        public int CharacterMstId { get { return userData.currentCharacterMstId; } }

        /// <summary>
        /// ギルドユーザー構成データ id
        /// </summary>
        public int GuildUserConfigDataId { get { return guildUserConfigData.guildUserConfigDataId; } }

        /// <summary>
        /// 後方勤務GVG開催日時タイプ
        /// </summary>
        public int RearguardGvgTimeType { get { return guildUserConfigData.rearguardGvgTimeType; } }

        /// <summary>
        /// 招待時のGVG参加設定
        /// </summary>
        public int InvitationGvgJoinType { get { return guildUserConfigData.invitationGvgJoinType; } }

        /// <summary>
        /// 招待時のギルド階級設定
        /// </summary>
        public int InvitationGuildRankType { get { return guildUserConfigData.invitationGuildRankType; } }

        /// <summary>
        /// 招待時の自動脱退
        /// </summary>
        public int InvitationActionType { get { return guildUserConfigData.invitationActionType; } }

        /// <summary>
        /// 招待募集中
        /// </summary>
        public bool IsInvitationSearch { get { return guildUserConfigData.isInvitationSearch; } }

        /// <summary>
        /// 総ＧＶＧ回数
        /// </summary>
        public int GvgTotalCount { get { return this.GvgWin + this.GvgLose + this.GvgDraw; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildInvitationMemberDataModel(GuildInvitationList guildInvitationList)
        {
            // A missing config record is replaced with a newly constructed one, so the invitation
            // setting properties can be read without a null check.
            if (guildInvitationList.guildUserConfigData == null)
            {
                // The default is written back into guildInvitationList itself, so the caller's
                // object is changed as well.
                guildInvitationList.guildUserConfigData = new GuildUserConfigDataRecord();
            }
            // userData is stored as given, with no substitution.
            this.userData = guildInvitationList.userData;
            this.guildUserConfigData = guildInvitationList.guildUserConfigData;
            this.TotalPower = guildInvitationList.totalPower;
            // A null or empty guild name becomes the fixed unaffiliated label. This is the same
            // text GuildDataModel.GuildName returns when Exists is false.
            this.GuildName = string.IsNullOrEmpty(guildInvitationList.guildName) ? "未隸屬公會" : guildInvitationList.guildName;
        }
    }
}
