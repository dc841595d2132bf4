using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// カード成長で開放されるカードストーリーに関するカードストーリーマスターのデータを表現するレコードオブジェクトです。
    /// </summary>
    public class CardStoryMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// カードストーリーマスターIDを取得または設定します。
        /// </summary>
        /// <value>カードストーリーマスターID。</value>
        [SQLite4Unity3d.PrimaryKey]
        public int cardStoryMstId { get; set; }

        /// <summary>
        /// カードユニークIDを取得または設定します。
        /// </summary>
        /// <value>カードユニークID。</value>
        public int cardUniqueId { get; set; }

        /// <summary>
        /// 開放レベルを取得または設定します。
        /// </summary>
        /// <value>開放レベル。</value>
        public int step { get; set; }

        /// <summary>
        /// カードストーリーテキストを取得または設定します。
        /// </summary>
        /// <value>カードストーリーテキスト。</value>
        public string story { get; set; }

        /// <summary>
        /// 作成された時刻を取得または設定します。
        /// </summary>
        /// <value>作成された時刻。</value>
        public DateTime createdTime { get; set; }
    }
}
