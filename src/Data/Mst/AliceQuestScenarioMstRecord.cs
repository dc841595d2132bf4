using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// プロジェクトアリス向けのクエストシナリオマスターデータを表現するレコードオブジェクトです。
    /// </summary>
    public class AliceQuestScenarioMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// クエストシナリオマスターIDを取得または設定します。
        /// </summary>
        /// <value>クエストシナリオマスターID。</value>
        public int questScenarioMstId { get; set; }

        /// <summary>
        /// クエストステージマスターIDを取得または設定します。
        /// </summary>
        /// <value>クエストステージマスターID。</value>
        public int questStageMstId { get; set; }

        /// <summary>
        /// キャラクターユニークIDを取得または設定します。
        /// </summary>
        /// <value>キャラクターユニークID。</value>
        public int characterUniqueId { get; set; }

        /// <summary>
        /// マッチクエストストーリーIDを取得または設定します。
        /// </summary>
        /// <value>マッチクエストストーリーID。</value>
        public int matchQuestStoryIndex { get; set; }

        /// <summary>
        /// その他クエストストーリーIDを取得または設定します。
        /// </summary>
        /// <value>その他クエストストーリーID。</value>
        public int otherQuestStoryIndex { get; set; }

        /// <summary>
        /// シナリオタイプを取得または設定します。
        /// </summary>
        /// <value>シナリオタイプ。</value>
        public int scenarioType { get; set; }

        /// <summary>
        /// 閲覧タイプを取得または設定します。
        /// </summary>
        /// <value>閲覧タイプ。</value>
        public int viewType { get; set; }

        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        /// <value>作成日時。</value>
        public DateTime createdTime { get; set; }
    }
}
