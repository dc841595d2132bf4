using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// ガチャセリフマスター向けのレコードオブジェクトです。
    /// </summary>
    [Serializable]
    public class GachaSerifMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// ガチャセリフマスターIDを取得または設定します。
        /// </summary>
        /// <value>ガチャセリフマスターID</value>
        [SQLite4Unity3d.PrimaryKey]
        public int gachaSerifMstId { get; set; }

        /// <summary>
        /// ガチャセリフタイプを取得または設定します。
        /// </summary>
        /// <value>ガチャセリフタイプ</value>
        public int serifType { get; set; }

        /// <summary>
        /// セリフ順を取得または設定します。
        /// </summary>
        /// <value>セリフ順</value>
        public int serifOrder { get; set; }

        /// <summary>
        /// セリフ位置を取得または設定します。
        /// 0 = 左, 1 = 右
        /// </summary>
        /// <value>セリフ位置。左か右か。</value>
        public int serifPosition { get; set; }

        /// <summary>
        /// ナビマスコットキャラクターを取得または設定します。
        /// 0 = アリス, 1 = エィプリル
        /// </summary>
        /// <value>ナビマスコットキャラクター</value>
        public int naviCharacter { get; set; }

        /// <summary>
        /// セリフを取得または設定します。
        /// </summary>
        /// <value>セリフ</value>
        public string serif { get; set; }

        /// <summary>
        /// キューシートを取得または設定します。
        /// </summary>
        /// <value>キューシート</value>
        public string cueSeat { get; set; }

        /// <summary>
        /// キューネームを取得または設定します。
        /// </summary>
        /// <value>キューネーム</value>
        public string cueName { get; set; }

        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        /// <value>作成日時</value>
        public DateTime createdTime { get; set; }
    }
}
