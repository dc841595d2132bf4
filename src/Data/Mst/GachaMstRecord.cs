using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// ガチャマスター向けのレコードオブジェクトです。
    /// </summary>
    [Serializable]
    public class GachaMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// ガチャマスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャマスターID</value>
        [SQLite4Unity3d.PrimaryKey]
        public int gachaMstId { get; set; }

        /// <summary>
        /// ガチャシリーズマスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャシリーズマスターID</value>
        public int gachaSeriesMstId { get; set; }

        /// <summary>
        /// ガチャタイプを取得または設定します。
        /// 0 = ランダムガチャ
        /// 1 = 確率によるピックアップガチャ
        /// 2 = 確定によるピックアップガチャ
        /// </summary>
        /// <value>ガチャタイプ</value>
        public int gachaType { get; set; }

        /// <summary>
        /// ガチャ名を取得または設定します。
        /// </summary>
        /// <value>ガチャ名</value>
        public string gachaName { get; set; }

        /// <summary>
        /// ガチャ排出率グループIDを取得または設定します。
        /// </summary>
        /// <value>ガチャ排出率グループID</value>
        public int gachaRateId { get; set; }

        /// <summary>
        /// 繰り返し上限を取得または設定します。
        /// </summary>
        /// <value>繰り返し上限</value>
        public int repeatCount { get; set; }

        /// <summary>
        /// 累計上限を取得または設定します。
        /// null の場合は累計上限がないものとする。
        /// </summary>
        /// <value>累計上限</value>
        public int limitedCount { get; set; }

        /// <summary>
        /// 1日上限を取得または設定します。
        /// 0 の場合は1日上限がないものとする。
        /// </summary>
        /// <value>1日上限</value>
        public int dailyLimitedCount { get; set; }

        /// <summary>
        /// 価格を取得または設定します。
        /// </summary>
        /// <value>価格</value>
        public int price { get; set; }

        /// <summary>
        /// 最低保証排出を取得または設定します。
        /// null の場合は最低保証排出がないものとする。
        /// </summary>
        /// <value>最低保証排出</value>
        public int minRarity { get; set; }

        /// <summary>
        /// 最低保証排出回数を取得または設定します。
        /// </summary>
        /// <value>最低保証排出回数</value>
        public int minRarityCount { get; set; }

        /// <summary>
        /// チュートリアルガチャかどうかを取得または設定します。
        /// </summary>
        /// <value>チュートリアルガチャかどうか</value>
        public bool isTutorial { get; set; }

        /// <summary>
        /// 有効期限開始日を取得または設定します。
        /// </summary>
        /// <value>有効期限開始日</value>
        public DateTime startTime { get; set; }

        /// <summary>
        /// 有効期限終了日を取得または設定します。
        /// </summary>
        /// <value>有効期限終了日</value>
        public DateTime endTime { get; set; }

        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        /// <value>作成日時</value>
        public DateTime createdTime { get; set; }
    }
}
