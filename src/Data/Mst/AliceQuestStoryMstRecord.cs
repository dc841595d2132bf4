using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// プロジェクトアリス向けのクエストストーリーマスターデータを表現するレコードオブジェクトです。
    /// </summary>
    public class AliceQuestStoryMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// クエストストーリーマスターIDを取得または設定します。
        /// </summary>
        /// <value>クエストストーリーマスターID。</value>
        public int questStoryMstId { get; set; }

        /// <summary>
        /// ストーリー番号を取得または設定します。
        /// </summary>
        /// <value>ストーリー番号。</value>
        public int storyIndex { get; set; }

        /// <summary>
        /// 状況番号を取得または設定します。
        /// </summary>
        /// <value>状況番号。</value>
        public int storyNo { get; set; }

        /// <summary>
        /// 状況タイプを取得または設定します。
        /// </summary>
        /// <value>状況タイプ。</value>
        public int storyType { get; set; }

        /// <summary>
        /// x座標を取得または設定します。
        /// </summary>
        /// <value>x座標。</value>
        public int positionX { get; set; }

        /// <summary>
        /// y座標を取得または設定します。
        /// </summary>
        /// <value>y座標。</value>
        public int positionY { get; set; }

        /// <summary>
        /// 立ち絵の向き（左右反転）を取得または設定します。
        /// </summary>
        /// <value>立ち絵の向き（左右反転）。</value>
        public int direction { get; set; }

        /// <summary>
        /// ストーリーが最終回を迎えたかどうかを取得または設定します。
        /// </summary>
        /// <value>ストーリーが最終回を迎えたかどうか。</value>
        public int isFin { get; set; }

        /// <summary>
        /// ストーリーテキストを取得または設定します。
        /// </summary>
        /// <value>ストーリーテキスト。</value>
        public string storyText { get; set; }

        /// <summary>
        /// アセットバンドル名を取得または設定します。
        /// </summary>
        /// <value>アセットバンドル名。</value>
        public string assetBundleName { get; set; }

        /// <summary>
        /// 背景リソース名を取得または設定します。
        /// </summary>
        /// <value>背景リソース名。</value>
        public string bgResourceName { get; set; }

        /// <summary>
        /// BGMキューシートを取得または設定します。
        /// </summary>
        /// <value>BGMキューシート。</value>
        public string bgmQueueSheet { get; set; }

        /// <summary>
        /// BGMキュー名を取得または設定します。
        /// </summary>
        /// <value>BGMキュー名。</value>
        public string bgmQueueName { get; set; }

        /// <summary>
        /// ボイスキューシートを取得または設定します。
        /// </summary>
        /// <value>ボイスキューシート。</value>
        public string voiceQueueSheet { get; set; }

        /// <summary>
        /// ボイスキュー名を取得または設定します。
        /// </summary>
        /// <value>ボイスキュー名。</value>
        public string voiceQueueName { get; set; }

        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        /// <value>作成日時。</value>
        public DateTime createdTime { get; set; }
    }
}
