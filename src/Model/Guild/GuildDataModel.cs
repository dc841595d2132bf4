#pragma warning disable 1591

using Alice.Data.Guild;
using Aries.Common;
using System;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドに関するデータのモデル
    /// </summary>
    public class GuildDataModel
    {

        /// <summary>
        /// ギルドデータ
        /// </summary>
        private GuildDataRecord guildData;

        /// <summary>
        /// タクティクス
        /// </summary>
        public string TacticsDescription { get; private set; }

        /// <summary>
        /// DBマスタID
        /// </summary>
        public int GuildDataId { get { return guildData.guildDataId; } }

        /// <summary>
        /// ギルド名
        /// </summary>
        public string GuildName { get { return !Exists ? "未隸屬公會" : guildData.guildName; } }

        /// <summary>
        /// ギルド説明
        /// </summary>
        public string GuildDescription { get { return guildData.guildDescription; } }

        /// <summary>
        /// ギルドマスターのユーザーＩＤ
        /// </summary>
        public int GuildMasterUserId { get { return guildData.guildMasterUserId; } }

        /// <summary>
        /// 最大人数
        /// </summary>
        public int MaxMember { get { return guildData.maxMember; } }

        /// <summary>
        /// 参加人数
        /// </summary>
        public int JoinMember { get { return guildData.joinMember; } }

        /// <summary>
        /// ギルド経験
        /// </summary>
        public int GuildExp { get { return guildData.guildExp; } }

        /// <summary>
        /// ギルドレベル
        /// </summary>
        public int GuildLevel { get { return guildData.guildLevel; } }

        /// <summary>
        /// ギルドランク
        /// </summary>
        public int GuildRank { get { return guildData.guildRank; } }

        /// <summary>
        /// ギルドポイント
        /// </summary>
        public int GuildPoint { get { return guildData.guildPoint; } }

        /// <summary>
        /// ＧＶＧ勝利数
        /// </summary>
        public int GvgWin { get { return guildData.gvgWin; } }

        /// <summary>
        /// ＧＶＧ敗績数
        /// </summary>
        public int GvgLose { get { return guildData.gvgLose; } }

        /// <summary>
        /// ＧＶＧ平手数
        /// </summary>
        public int GvgDraw { get { return guildData.gvgDraw; } }

        /// <summary>
        /// ＧＶＧ開催日時タイプ
        /// </summary>
        public int GvgTimeType { get { return guildData.gvgTimeType; } }

        /// <summary>
        /// ＧＶＧ開催日時タイプ変更前
        /// </summary>
        public int BeforeGvgTimeType { get { return guildData.beforeGvgTimeType; } }

        /// <summary>
        /// 参加希望ユーザからの「参加する」ボタン表示状態
        /// </summary>
        public bool IsAutoAccept { get { return guildData.isAutoAccept; } }

        /// <summary>
        /// 自動追放タイプ
        /// </summary>
        public int AutoExpulsionType { get { return guildData.autoExpulsionType; } }

        /// <summary>
        /// GVG開始直前プッシュ通知
        /// </summary>
        public bool IsGvgPushCall { get { return guildData.isGvgPushCall; } }

        /// <summary>
        /// GVG開始直前プッシュ通知のコメント
        /// </summary>
        public string GvgPushCallComment { get { return guildData.gvgPushCallComment; } }

        /// <summary>
        /// ギルド役職
        /// </summary>
        public int CurrentGuildTitleMstId { get { return guildData.currentGuildTitleMstId; } }

        /// <summary>
        /// 必要権力値
        /// </summary>
        public int SubscriptionPowerType { get { return guildData.subscriptionPowerType; } }

        /// <summary>
        /// GVGの参加
        /// </summary>
        public int SubscriptionGvgJoinType { get { return guildData.subscriptionGvgJoinType; } }

        /// <summary>
        /// 自動脱退
        /// </summary>
        public int SubscriptionActionType { get { return guildData.subscriptionActionType; } }

        /// <summary>
        /// ギルドスタイル
        /// </summary>
        public int SubscriptionStyleType { get { return guildData.subscriptionStyleType; } }

        /// <summary>
        /// 自由コメント
        /// </summary>
        public string SubscriptionComment { get { return guildData.subscriptionComment; } }

        /// <summary>
        /// 募集中
        /// </summary>
        public bool IsRecruit { get { return guildData.isRecruit; } }

        /// <summary>
        /// DBマスタID
        /// </summary>
        public int FavoriteAkbMember { get { return guildData.favoritePridelorMember; } }

        /// <summary>
        /// ギルドマスター名
        /// </summary>
        public string MasterName { get { return guildData.masterName; } }

        /// <summary>
        /// ギルドマスターのリーダースキルをもつカードID
        /// </summary>
        public int MasterLeaderCardMstId { get { return guildData.masterLeaderCardMstId; } }

        /// <summary>
        /// ギルドマスターのキャラクターID
        /// </summary>
        public int MasterCharacterMstId { get { return guildData.masterCharacterMstId; } }

        /// <summary>
        /// ギルドランキング
        /// </summary>
        public int Ranking { get { return guildData.ranking; } }

        /// <summary>
        /// ギルド前回ランキング
        /// </summary>
        public int LastRank { get { return guildData.lastRank; } }

        /// <summary>
        /// ギルドのマスタバナーＩＤ
        /// </summary>
        public int BannerMstId { get { return guildData.bannerMstId; } }

        /// <summary>
        /// 作成日
        /// </summary>
        public DateTime CreatedTime { get { return guildData.createdTime; } }

        /// <summary>
        /// レコード存在判定
        /// </summary>
        /// <value><c>true</c> if exists; otherwise, <c>false</c>.</value>
        public bool Exists { get { return guildData.guildDataId > 0; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildDataModel(GuildDataRecord guildData)
        {
            // The record is kept by reference, so every getter below reads its current values;
            // only the tactics text is copied out so it can be replaced locally.
            this.guildData = guildData;
            // Tactics starts from the record but is held separately, so SetTacticsDescription
            // changes what this model shows without touching the record.
            TacticsDescription = guildData.tacticsDescription;
        }

        /// <summary>
        /// ギルド用タクティクスをセットします
        /// </summary>
        /// <param name="tacticsDescription"></param>
        public void SetTacticsDescription(string tacticsDescription)
        {
            // Only the model's copy changes; the wrapped record keeps its earlier tactics text.
            TacticsDescription = tacticsDescription;
        }
    }
}
