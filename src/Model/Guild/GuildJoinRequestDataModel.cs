#pragma warning disable 1591

using Alice.Data.Guild;
using Alice.Data.User;
using Alice.Net.Http.Guild;
using System;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルド参加リクエスト用ユーザーに関するデータのモデル
    /// </summary>
    public class GuildJoinRequestDataModel
    {

        /// <summary>
        /// ユーザーデータ
        /// </summary>
        private UserDataRecord userData;

        /// <summary>
        /// ギルドユーザー構成データ
        /// </summary>
        private GuildUserConfigDataRecord guildUserConfigDataRecord;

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
        /// 最終ログイン
        /// </summary>
        public string RecentLoginTime { get { return userData.recentLoginTime; } }

        /// <summary>
        /// キャラクターマスタ id
        /// </summary>
        public int CharacterMstId { get { return userData.currentCharacterMstId; } }

        /// <summary>
        /// ギルドユーザー構成データ id
        /// </summary>
        public int GuildUserConfigDataId { get { return guildUserConfigDataRecord.guildUserConfigDataId; } }

        /// <summary>
        /// 後方勤務GVG開催日時タイプ
        /// </summary>
        public int RearguardGvgTimeType { get { return guildUserConfigDataRecord.rearguardGvgTimeType; } }

        /// <summary>
        /// 招待時のGVG参加設定
        /// </summary>
        public int InvitationGvgJoinType { get { return guildUserConfigDataRecord.invitationGvgJoinType; } }

        /// <summary>
        /// 招待時のギルド階級設定
        /// </summary>
        public int InvitationGuildRankType { get { return guildUserConfigDataRecord.invitationGuildRankType; } }

        /// <summary>
        /// 招待時の自動脱退
        /// </summary>
        public int InvitationActionType { get { return guildUserConfigDataRecord.invitationActionType; } }

        /// <summary>
        /// 招待募集中
        /// </summary>
        public bool IsInvitationSearch { get { return guildUserConfigDataRecord.isInvitationSearch; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildJoinRequestDataModel(GuildJoinRequestData guildJoinRequestData)
        {
            // Neither record is defaulted, so a null user or config record throws on its first
            // getter.
            userData = guildJoinRequestData.userData;
            guildUserConfigDataRecord = guildJoinRequestData.guildUserConfigData;
            TotalPower = guildJoinRequestData.totalPower;
            // Unlike the invitation model, a null or empty guild name is kept as is.
            GuildName = guildJoinRequestData.guildName;
        }
    }
}
