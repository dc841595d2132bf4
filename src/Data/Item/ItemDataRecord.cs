using System;
using Alice.Config.Battle;
using RenvaNix.Core.Local;

namespace Alice.Data.Item
{
    /// <summary>
    /// ローカルストレージ上にアイテムデータを保存するためのオブジェクトです。
    /// </summary>
    [Serializable]
    public class ItemDataRecord : RenvaNix.Core.Local.RecordBase
    {
        /// <summary>
        /// アイテムデータIDを取得または設定します。
        /// </summary>
        /// <value>アイテムデータID</value>
        [SQLite4Unity3d.PrimaryKey]
        public int itemDataId { get; set; }

        /// <summary>
        /// ユーザーIDを取得または設定します。
        /// </summary>
        /// <value>ユーザーID</value>
        public int userId { get; set; }

        /// <summary>
        /// アイテムマスターIDを取得または設定します。
        /// </summary>
        /// <value>アイテムマスターID</value>
        public int itemMstId { get; set; }

        /// <summary>
        /// 数量を取得または設定します。
        /// </summary>
        /// <value>数量</value>
        public int num { get; set; }

        /// <summary>
        /// 作成された時刻を取得または設定します。
        /// </summary>
        /// <value>作成された時刻。</value>
        public DateTime createdTime { get; set; }

        /// <summary>
        /// 最終更新時刻を取得または設定します。
        /// </summary>
        /// <value>最終更新時刻</value>
        public DateTime updatedTime { get; set; }
    }
}
