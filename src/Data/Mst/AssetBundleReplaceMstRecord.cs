using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    /// <summary>
    /// アセットバンドル差し替えマスターデータを表現するレコードオブジェクトです。
    /// </summary>
    [Serializable]
    public class AssetBundleReplaceMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// アセットバンドル差し替えマスターIDを取得または設定します。
        /// </summary>
        /// <value>アセットバンドル差し替えマスターID。</value>
        public int assetBundleReplaceMstId { get; set; }

        /// <summary>
        /// 対象となるアセットバンドル名を取得または設定します。
        /// </summary>
        /// <value>対象となるアセットバンドル名。</value>
        public string beforeAssetBundleName { get; set; }

        /// <summary>
        /// 対象となるアセットバンドル内のリソース名を取得または設定します。
        /// </summary>
        /// <value>対象となるアセットバンドル内のリソース名。</value>
        public string beforeResourceName { get; set; }

        /// <summary>
        /// 差し替えるアセットバンドル名を取得または設定します。
        /// </summary>
        /// <value>差し替えるアセットバンドル名。</value>
        public string afterAssetBundleName { get; set; }

        /// <summary>
        /// 差し替えるアセットバンドル内のリソース名を取得または設定します。
        /// </summary>
        /// <value>差し替えるアセットバンドル内のリソース名。</value>
        public string afterResourceName { get; set; }

        /// <summary>
        /// 差し替え開始時刻を取得または設定します。
        /// </summary>
        /// <value>差し替え開始時刻。</value>
        public DateTime startTime { get; set; }

        /// <summary>
        /// 差し替え終了時刻を取得または設定します。
        /// </summary>
        /// <value>差し替え終了時刻。</value>
        public DateTime endTime { get; set; }
    }
}
