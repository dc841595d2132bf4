using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// ガチャ過去分報酬マスター向けのレコードオブジェクトです。
    /// </summary>
    public class GachaSpecialRewardMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// ガチャ過去分報酬マスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャ過去分報酬マスターID</value>
        [SQLite4Unity3d.PrimaryKey]
        public int gachaSpecialRewardMstId { get; set; }

        /// <summary>
        /// オブジェクトタイプを取得または設定します。
        /// 0 = ガチャシリーズ、 1 = ガチャ 
        /// </summary>
        /// <value>オブジェクトタイプ</value>
        public int targetType { get; set; }

        /// <summary>
        /// オブジェクトIDを取得または設定します。
        /// シリーズIDかガチャID
        /// </summary>
        /// <value>オブジェクトID</value>
        public int targetId { get; set; }

        /// <summary>
        /// 一度目のオブジェクトタイプを取得または設定します。
        /// 0 = カード獲得, 1 = カード切替, 2 = アイテム獲得 
        /// </summary>
        /// <value>一度目のオブジェクトタイプ</value>
        public int firstObjectType { get; set; }

        /// <summary>
        /// 一度目の報酬IDを取得または設定します。 
        /// </summary>
        /// <value>一度目の報酬ID</value>
        public int firstObjectId { get; set; }

        /// <summary>
        /// 一度目の数量を取得または設定します。 
        /// </summary>
        /// <value>一度目の数量</value>
        public int firstNum { get; set; }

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
