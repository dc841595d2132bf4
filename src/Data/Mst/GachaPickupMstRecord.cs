using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// ピックアップガチャのマスターデータを表現するレコードオブジェクトです。
    /// このオブジェクトは ピックアップガチャのピックアップ対象オブジェクトに対するマスターデータです。
    /// </summary>
    [Serializable]
    public class GachaPickupMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// ガチャピックアップマスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャピックアップマスターID</value>
        [SQLite4Unity3d.PrimaryKey]
        public int gachaPickupMstId { get; set; }

        /// <summary>
        /// ガチャシリーズマスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャシリーズマスターID</value>
        public int gachaSeriesMstId { get; set; }

        /// <summary>
        /// オブジェクトタイプを取得または設定します。
        /// </summary>
        /// <value>オブジェクトタイプ</value>
        public int objectType { get; set; }

        /// <summary>
        /// オブジェクトIDを取得または設定します。
        /// </summary>
        /// <value>オブジェクトID</value>
        public int objectId { get; set; }

        /// <summary>
        /// スキルタイプを取得または設定します。
        /// </summary>
        /// <value>スキルタイプ</value>
        public int pickupSkillType { get; set; }

        /// <summary>
        /// 優先順位を取得または設定します。
        /// 少ない方が優先。
        /// </summary>
        /// <value>優先順位</value>
        public int priority { get; set; }

        /// <summary>
        /// ピックアップ背景のリソース名を取得または設定します。
        /// </summary>
        /// <value>ピックアップ背景のリソース名。</value>
        public string pickupBgResourceName { get; set; }

        /// <summary>
        /// ピックアップオブジェクトのx座標を取得または設定します。
        /// </summary>
        /// <value>ピックアップオブジェクトのx座標。</value>
        public int positionX { get; set; }

        /// <summary>
        /// ピックアップオブジェクトのy座標を取得または設定します。
        /// </summary>
        /// <value>ピックアップオブジェクトのy座標。</value>
        public int positionY { get; set; }

        /// <summary>
        /// 開始日時を取得または設定します。
        /// </summary>
        /// <value>開始日時。</value>
        public DateTime startTime { get; set; }

        /// <summary>
        /// 終了日時を取得または設定します。
        /// </summary>
        /// <value>終了日時。</value>
        public DateTime endTime { get; set; }

        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        /// <value>作成日時。</value>
        public DateTime createdTime { get; set; }
    }
}
