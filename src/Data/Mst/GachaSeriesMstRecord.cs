using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// ガチャシリーズマスター向けのレコードオブジェクトです。
    /// </summary>
    [Serializable]
    public class GachaSeriesMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// ガチャシリーズマスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャシリーズマスターID</value>
        [SQLite4Unity3d.PrimaryKey]
        public int gachaSeriesMstId { get; set; }

        /// <summary>
        /// ガチャグループIDを取得または設定します。
        /// </summary>
        /// <value>ガチャグループID</value>
        public int gachaGroupId { get; set; }

        /// <summary>
        /// バナーマスターIDを取得または設定します。
        /// </summary>
        /// <value>バナーマスターID</value>
        public int bannerMstId { get; set; }

        /// <summary>
        /// 常設かどうかを取得または設定します。
        /// </summary>
        /// <value>常設かどうか</value>
        public bool isAlways { get; set; }

        /// <summary>
        /// ガチャシリーズ名を取得または設定します。
        /// </summary>
        /// <value>ガチャシリーズ名</value>
        public string name { get; set; }

        /// <summary>
        /// ガチャ説明文を取得または設定します。
        /// </summary>
        /// <value>ガチャ説明文</value>
        public string description { get; set; }

        /// <summary>
        /// ガチャ告知文を取得または設定します。
        /// </summary>
        /// <value>ガチャ告知文</value>
        public string noticeMessage { get; set; }

        /// <summary>
        /// 優先順位を取得または設定します。
        /// 少ない方が優先で、0 が最優先。
        /// 同値の場合は early_date 比較する。
        /// </summary>
        /// <value>優先順位。</value>
        public int priority { get; set; }

        /// <summary>
        /// 確率表示URLを取得または設定します。
        /// </summary>
        /// <value>確率表示URL</value>
        public string announceUrl { get; set; }

        /// <summary>
        /// ガチャ報酬候補画面のリソース名を取得または設定します。
        /// </summary>
        /// <value>ガチャ報酬候補画面のリソース名。</value>
        public string seriesResourceName { get; set; }

        /// <summary>
        /// 一回限りピックアップのリソース名を取得または設定します。
        /// </summary>
        /// <value>一回限りピックアップのリソース名。</value>
        public string pickupFirstResourceName { get; set; }

        /// <summary>
        /// アセットバンドル名を取得または設定します。
        /// </summary>
        /// <value>アセットバンドル名。</value>
        public string pickupFirstResourceAssetBundleName { get; set; }

        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        /// <value>作成日時</value>
        public DateTime createdTime { get; set; }
    }
}
