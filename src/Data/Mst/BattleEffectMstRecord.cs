using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// バトルエフェクトのマスターデータを表現するレコードオブジェクトです。
    /// </summary>
    [Serializable]
    public class BattleEffectMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// バトルエフェクトマスターIDを取得または設定します。
        /// </summary>
        /// <value>バトルエフェクトマスターID。</value>
        [SQLite4Unity3d.PrimaryKey]
        public int battleEffectMstId { get; set; }
        
        /// <summary>
        /// 位置タイプを取得または設定します。
        /// </summary>
        /// <value>位置タイプ。</value>
        public int positionType { get; set; }

        /// <summary>
        /// 位置の位置調整x座標を取得または設定します。
        /// </summary>
        /// <value>位置の位置調整x座標</value>
        public int additionalPositionX { get; set; }

        /// <summary>
        /// 状況の位置調整y座標を取得または設定します。
        /// </summary>
        /// <value>状況の位置調整y座標。</value>
        public int additionalPositionY { get; set; }

        /// <summary>
        /// エフェクト倍率を取得または設定します。
        /// </summary>
        /// <value>エフェクト倍率</value>
        public int magnificationScale { get; set; }

        /// <summary>
        /// 逆Z座標かどうかを取得または設定します。
        /// </summary>
        /// <value>逆Z座標かどうか。</value>
        public bool isReverseZ { get; set; }

        /// <summary>
        /// 逆Y座標かどうかを取得または設定します。
        /// </summary>
        /// <value>逆Y座標かどうか</value>
        public bool isReverseY { get; set; }

        /// <summary>
        /// キューシート名を取得または設定します。
        /// </summary>
        /// <value>キューシート名。</value>
        public string cueSheet { get; set; }

        /// <summary>
        /// キュー名を取得または設定します。
        /// </summary>
        /// <value>キュー名。</value>
        public string cueName { get; set; }

        /// <summary>
        /// 作成された時刻を取得または設定します。
        /// </summary>
        /// <value>作成された時刻。</value>
        public DateTime createdTime { get; set; }
    }
}
