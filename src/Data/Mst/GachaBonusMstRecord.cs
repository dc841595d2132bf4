using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// ガチャボーナスマスター向けのレコードオブジェクトです。
    /// </summary>
    [Serializable]
    public class GachaBonusMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// ガチャボーナスマスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャボーナスマスターID</value>
        [SQLite4Unity3d.PrimaryKey]
        public int gachaBonusMstId { get; set; }

        /// <summary>
        /// ガチャマスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャマスターID</value>
        public int gachaMstId { get; set; }

        /// <summary>
        /// オブジェクトタイプを取得または設定します。
        /// 0 = カード獲得, 1 = カード切替, 2 = アイテム獲得
        /// </summary>
        /// <value>オブジェクトタイプ</value>
        public int objectType { get; set; }

        /// <summary>
        /// 報酬IDを取得または設定します。
        /// </summary>
        /// <value>報酬ID</value>
        public int objectId { get; set; }

        /// <summary>
        /// 数量を取得または設定します。
        /// </summary>
        /// <value>数量</value>
        public int num { get; set; }

        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        /// <value>作成日時</value>
        public DateTime createdTime { get; set; }
    }
}
