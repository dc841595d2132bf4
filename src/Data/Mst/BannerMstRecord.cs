using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// バナーマスター向けのレコードオブジェクトです。
    /// </summary>
    public class BannerMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// バナーマスターIDを取得または設定します。
        /// </summary>
        /// <value>バナーマスターID</value>
        [SQLite4Unity3d.PrimaryKey]
        public int bannerMstId { get; set; }

        /// <summary>
        /// バナータイプを取得または設定します。
        /// 0 = ガチャ, 1 = アナウンス（外部）, 2 = アナウンス（内部）, 3 = モール
        /// </summary>
        /// <value>バナータイプ</value>
        public int type { get; set; }

        /// <summary>
        /// 開始日時を取得または設定します。
        /// </summary>
        /// <value>開始日時</value>
        public DateTime startTime { get; set; }

        /// <summary>
        /// 終了日時を取得または設定します。
        /// </summary>
        /// <value>終了日時</value>
        public DateTime endTime { get; set; }

        /// <summary>
        /// 優先順位を取得または設定します。
        /// 少ない方が優先で、0 が最優先。
        /// 同値の場合は early_date 比較する。
        /// </summary>
        /// <value>優先順位</value>
        public int priority { get; set; }

        /// <summary>
        /// 遷移先のシーン名を取得または設定します。
        /// typeによってはnullになる。
        /// </summary>
        /// <value>遷移先のシーン名</value>
        public string transitionSceneName { get; set; }

        /// <summary>
        /// オブジェクトIDを取得または設定します。
        /// typeによってはnullになる。
        /// </summary>
        /// <value>オブジェクトID</value>
        public int objectId { get; set; }

        /// <summary>
        /// アナウンスマスターIDを取得または設定します。
        /// typeによってはnullになる。
        /// </summary>
        /// <value>アナウンスマスターID</value>
        public int announceMstId { get; set; }

        /// <summary>
        /// OSタイプを取得または設定します。
        /// 0 = 両方、1 = ios、2 = Android
        /// </summary>
        /// <value>OSタイプ</value>
        public int osType { get; set; }

        /// <summary>
        /// ビギナーかどうかを取得または設定します。
        /// 0 = オール、1 = ビギナー
        /// </summary>
        /// <value>ビギナーかどうか</value>
        public bool isBeginner { get; set; }

        /// <summary>
        /// アセットバンドル名を取得または設定します。
        /// </summary>
        /// <value>アセットバンドル名</value>
        public string assetBundleName { get; set; }

        /// <summary>
        /// リソース名を取得または設定します。
        /// </summary>
        /// <value>リソース名</value>
        public string resourceName { get; set; }

        /// <summary>
        /// 削除済みかどうかを取得または設定します。
        /// </summary>
        /// <value>削除済みかどうか</value>
        public bool isDeleted { get; set; }

        /// <summary>
        /// 作成された時刻を取得または設定します。
        /// </summary>
        /// <value>作成された時刻。</value>
        public DateTime createdTime { get; set; }
    }
}
