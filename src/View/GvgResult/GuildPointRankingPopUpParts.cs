/*
 * Result popup that stacks one MVP ranking panel per ranking record of an out-battle result. Show
 * keeps the InitData, builds the panels and then displays the popup. Each panel gets its record
 * plus the player's own rank record of the same type, if there is one, and is drawn right away.
 */
using System;
using System.Linq;
using Alice.Data.GvgOutBattle;
using Alice.Model.GvgOutBattle;
using Alice.View.Common;
using Alice.View.GvgOutBattle;
using UnityEngine;

using static System.Linq.Enumerable;

namespace Alice.View.GvgResult
{
    /// <summary>
    /// 進軍結果ポップアップのギルドポイントランキングパーツ表示を表示するView
    /// </summary>
    public class GuildPointRankingPopUpParts : PopupView
    {
        [SerializeField]
        GameObject arrowNextButton;

        [SerializeField]
        GameObject arrowPrevButton;

        /// <summary>
        /// parentの中にGuildPointRankingPartsが入ってる
        /// </summary>
        [SerializeField]
        Transform parent;

        [SerializeField]
        GameObject guildPointRankingParts;
        
        /// <summary>
        /// 読み込んだときの初期データ
        /// </summary>
        private InitData initData;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            if (data == null)
            {
                return;
            }
            initData = data as InitData;
            SetGuildPointRankingParts(initData.gvgOutBattleResultModel);

            DoShow(container, action);
        }
        /// <summary>
        /// ギルドポイントランキングパーツ出力
        /// </summary>
        private void SetGuildPointRankingParts(GvgOutBattleResultModel gvgOutBattleResultModel)
        {
            // Panels are added under parent without clearing earlier ones, so a second Show call
            // adds a second set.
            foreach (var gvgMvpRankAliceRecord in gvgOutBattleResultModel.GvgMvpRank)
            {
                var instance = Instantiate(guildPointRankingParts);
                // worldPositionStays false keeps the prefab's local layout under the parent.
                instance.transform.SetParent(parent, false);

                // A null or empty SelfRank array passes null. Otherwise the first self record with
                // the same type as the panel is passed, or null if none matches. For example, self
                // types 1 and 3 with a panel of type 2 give null, and that panel shows its no-rank
                // message.
                instance.GetComponent<GuildPointRankingParts>().SetData(
                    gvgMvpRankAliceRecord,
                    gvgOutBattleResultModel.SelfRank == null || gvgOutBattleResultModel.SelfRank.Length <= 0 ?
                        null :
                        gvgOutBattleResultModel.SelfRank.Where(
                                selfRankAliceRecord => selfRankAliceRecord.type == gvgMvpRankAliceRecord.type).FirstOrDefault());
                // SetUI must follow SetData because it reads the records that SetData stored.
                instance.GetComponent<GuildPointRankingParts>().SetUI();
            }
        }
        /// <summary>
        /// ギルドポイントランキングパーツ用データ
        /// </summary>
        public class InitData
        {
            /// <summary>
            /// 進軍完了APIのデータ
            /// </summary>
            public GvgOutBattleResultModel gvgOutBattleResultModel;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="gvgOutBattleResultModel"></param>
            public InitData(GvgOutBattleResultModel gvgOutBattleResultModel)
            {
                this.gvgOutBattleResultModel = gvgOutBattleResultModel;
            }
        }
    }
}
