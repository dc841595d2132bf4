using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    /// <summary>
    /// カード進化マスター向けのレコードオブジェクトです。
    /// </summary>
    public class CardEvolutionMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        /// <summary>
        /// カード進化マスターIDを取得または設定します。
        /// </summary>
        /// <value>カード進化マスターID</value>
        public int cardEvolutionMstId { get; set; }

        /// <summary>
        /// カードマスターIDを取得または設定します。
        /// </summary>
        /// <value>カードマスターID</value>
        public int cardMstId { get; set; }

        /// <summary>
        /// 進化後カードマスターIDを取得または設定します。
        /// 0 の場合、このレコードは存在しない。
        /// </summary>
        /// <value>進化後カードマスターID</value>
        public int evolvedCardMstId { get; set; }

        /// <summary>
        /// 進化することで消費する所持金を取得または設定します。
        /// 0 であれば、このオブジェクトは存在しない。
        /// </summary>
        /// <value>所持金</value>
        public int money { get; set; }

        /// <summary>
        /// アイテムマスターIDを取得または設定します。
        /// 0 であれば、このオブジェクトは存在しない。
        /// </summary>
        /// <value>アイテムマスターID</value>
        public int itemMstId1 { get; set; }

        /// <summary>
        /// アイテムマスターの個数を取得または設定します。
        /// </summary>
        /// <value>アイテムマスターの個数</value>
        public int itemMstNum1 { get; set; }

        /// <summary>
        /// アイテムマスターIDを取得または設定します。
        /// 0 であれば、このオブジェクトは存在しない。
        /// </summary>
        /// <value>アイテムマスターID</value>
        public int itemMstId2 { get; set; }

        /// <summary>
        /// アイテムマスターの個数を取得または設定します。
        /// </summary>
        /// <value>アイテムマスターの個数</value>
        public int itemMstNum2 { get; set; }

        /// <summary>
        /// アイテムマスターIDを取得または設定します。
        /// 0 であれば、このオブジェクトは存在しない。
        /// </summary>
        /// <value>アイテムマスターID</value>
        public int itemMstId3 { get; set; }

        /// <summary>
        /// アイテムマスターの個数を取得または設定します。
        /// </summary>
        /// <value>アイテムマスターの個数</value>
        public int itemMstNum3 { get; set; }

        /// <summary>
        /// アイテムマスターIDを取得または設定します。
        /// 0 であれば、このオブジェクトは存在しない。
        /// </summary>
        /// <value>アイテムマスターID</value>
        public int itemMstId4 { get; set; }

        /// <summary>
        /// アイテムマスターの個数を取得または設定します。
        /// </summary>
        /// <value>アイテムマスターの個数</value>
        public int itemMstNum4 { get; set; }

        /// <summary>
        /// アイテムマスターIDを取得または設定します。
        /// 0 であれば、このオブジェクトは存在しない。
        /// </summary>
        /// <value>アイテムマスターID</value>
        public int itemMstId5 { get; set; }

        /// <summary>
        /// アイテムマスターの個数を取得または設定します。
        /// </summary>
        /// <value>アイテムマスターの個数</value>
        public int itemMstNum5 { get; set; }

        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        /// <value>作成日時</value>
        public DateTime createdTime { get; set; }
    }
}
