/*
 * Displays the previous guild battle result. SetData stores the result model and passes its data
 * id and ultimate art info to the history and ultimate art buttons. SetUI then reads only that
 * stored model, so SetData must run first. SetUI picks win, lose or draw by comparing the two
 * total guild points and fills in names, points, combos and the schedule slot. While the MVP rank
 * list is null or empty, it shows an aggregating placeholder instead of the MVP section.
 */
using System.Linq;
using Alice.Data.GvgOutBattle;
using Alice.EventHandler.GvgOutBattle;
using Alice.Model.GvgOutBattle;
using Alice.View.Common;
using Alice.View.GvgOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    public class GvgResultView : MonoBehaviour
    {
        #region 属性

        [SerializeField]
        private GameObject gvgResultWinParts;
        [SerializeField]
        private GameObject gvgResultLoseParts;
        [SerializeField]
        private GameObject gvgResultDrawParts;
        [SerializeField]
        private Text gvgResultTitleValueText;
        [SerializeField]
        private Text selfGuildNameValueText;
        [SerializeField]
        private Text enemyGuildNameValueText;
        [SerializeField]
        private Text selfTotalGuildPointValueText;
        [SerializeField]
        private Text enemyTotalGuildPointValueText;
        [SerializeField]
        private Text selfGuildComboValueText;
        [SerializeField]
        private Text enemyGuildComboValueText;
        [SerializeField]
        private Text gvgScheduleTimeValueText;
        [SerializeField]
        private GameObject gvgScheduleFrontPositionIcon;
        [SerializeField]
        private GameObject gvgScheduleBackPositionIcon;
        [SerializeField]
        private Text gvgEnemyGuildNameValueText;
        [SerializeField]
        private GvgEnemyGuildButton gvgEnemyGuildButton;
        [SerializeField]
        private GameObject totalGuildPointParts;
        [SerializeField]
        private GameObject aggregatingText;
        [SerializeField]
        private GameObject selfUserRankParts;
        [SerializeField]
        private GameObject selfNoRankText;
        [SerializeField]
        private GameObject enemyUserRankParts;
        [SerializeField]
        private GameObject enemyNoRankText;
        [SerializeField]
        private Text selfRankUserNameValueText;
        [SerializeField]
        private Text selfRankRankGuildPointValueText;
        [SerializeField]
        private Text enemyRankUserNameValueText;
        [SerializeField]
        private Text enemyRankGuildPointValueText;
        [SerializeField]
        private GvgHistoryButton gvgHistoryButton;
        [SerializeField]
        private GvgUltimateArtButton gvgUltimateArtButton;

        /// <summary>
        /// Set by SetData and read by SetUI; it stays null until SetData has run.
        /// </summary>
        private GvgOutBattleResultModel gvgOutBattleResultModel;

        #endregion

        #region 功能

        /// <summary>
        /// 设置数据。
        /// </summary>
        /// <param name="gvgOutBattleResultModel">Gvg out battle result model.</param>
        public void SetData(GvgOutBattleResultModel gvgOutBattleResultModel)
        {
            this.gvgOutBattleResultModel = gvgOutBattleResultModel;
            // The history button keeps this id for its own click handling, so it is bound here and
            // not in SetUI.
            gvgHistoryButton.SetGvgDataId(gvgOutBattleResultModel.GvgDataId);
            gvgUltimateArtButton.SetGvgUltimateArtInfo(gvgOutBattleResultModel.GvgUltimateArtInfo);
        }

        /// <summary>
        /// 设置UI。
        /// </summary>
        public void SetUI()
        {
            //前回戦闘時間
            gvgResultTitleValueText.text = gvgOutBattleResultModel.BattleStartTime.ToString("yyyy/MM/dd") + " 結果";

            //Win Lose Draw表示部分
            gvgResultWinParts.SetActive(gvgOutBattleResultModel.SelfTotalGuildPoint > gvgOutBattleResultModel.EnemyTotalGuildPoint);
            // The three comparisons exclude each other, so at most one part is active: for
            // example, 1200 against 900 activates only the win part.
            gvgResultLoseParts.SetActive(gvgOutBattleResultModel.SelfTotalGuildPoint < gvgOutBattleResultModel.EnemyTotalGuildPoint);
            gvgResultDrawParts.SetActive((gvgOutBattleResultModel.SelfTotalGuildPoint == gvgOutBattleResultModel.EnemyTotalGuildPoint));

            //ギルド戦戦闘結果 自分のギルドと相手のギルドのスコア情報(jsonに入ってるデータを表示するだけ)
            selfGuildNameValueText.text = gvgOutBattleResultModel.SelfGuildName;
            enemyGuildNameValueText.text = gvgOutBattleResultModel.EnemyGuildName;
            // "N0" adds group separators and drops decimals using the current culture; for
            // example, 12345 becomes "12,345" under an English culture.
            selfTotalGuildPointValueText.text = gvgOutBattleResultModel.SelfTotalGuildPoint.ToString("N0");
            enemyTotalGuildPointValueText.text = gvgOutBattleResultModel.EnemyTotalGuildPoint.ToString("N0");
            selfGuildComboValueText.text = gvgOutBattleResultModel.SelfComboCount.ToString("N0");
            enemyGuildComboValueText.text = gvgOutBattleResultModel.EnemyComboCount.ToString("N0");

            //ギルド戦の時間、そのスケジュールで攻めだったか足止めだったか表示
            gvgScheduleTimeValueText.text = gvgOutBattleResultModel.BattleStartTime.ToString("HH:mm") + "@" + gvgOutBattleResultModel.BattleEndTime.AddSeconds(1).ToString("HH:mm");
            // PartySequence 1 shows the front icon and 2 shows the back icon; any other value
            // leaves both icons hidden.
            gvgScheduleFrontPositionIcon.SetActive(gvgOutBattleResultModel.PartySequence == 1);
            gvgScheduleBackPositionIcon.SetActive(gvgOutBattleResultModel.PartySequence == 2);

            //敵ギルドの名前表示
            gvgEnemyGuildNameValueText.text = gvgOutBattleResultModel.EnemyGuildName;
            // The button gets the enemy guild's data id so that a click can act on that guild.
            gvgEnemyGuildButton.SetGuildDataId(gvgOutBattleResultModel.EnemyGuildDataId);

            //AtとBtの情報の表示 計算がまだ終わってない場合は何もない状態を表示
            if (gvgOutBattleResultModel.GvgMvpRank == null || gvgOutBattleResultModel.GvgMvpRank.Count() <= 0)
            {
                // A null or empty rank list is treated as results still being aggregated: the
                // guild point totals are hidden and the placeholder text is shown.
                totalGuildPointParts.SetActive(false);
                aggregatingText.SetActive(true);
            }
            else
            {
                // Aggregation has finished, so the placeholder is swapped for the MVP section.
                totalGuildPointParts.SetActive(true);
                aggregatingText.SetActive(false);

                //自ギルドのMVPの情報表示
                var selfRankName = gvgOutBattleResultModel.GvgMvpRank.Where(gvgMvpRankAliceRecord => gvgMvpRankAliceRecord.type == 1).
                    FirstOrDefault().gvgMvpRankDetailList.Where(gvgMvpRankDetail => gvgMvpRankDetail.rank == 1).
                        FirstOrDefault().nameA;
                // The name comes from the rank 1 detail of the first record whose type is 1. An
                // empty name is the case where nobody earned a rank, and it switches to the
                // no-rank text.
                if (selfRankName != string.Empty) //不表示的情况，就是获得人数=0
                {
                    selfRankUserNameValueText.text = selfRankName;
                    // The same query runs again here to take valueA, the point value paired with
                    // nameA.
                    selfRankRankGuildPointValueText.text = gvgOutBattleResultModel.GvgMvpRank.Where(gvgMvpRankAliceRecord => gvgMvpRankAliceRecord.type == 1).
                    FirstOrDefault().gvgMvpRankDetailList.Where(gvgMvpRankDetail => gvgMvpRankDetail.rank == 1).
                        FirstOrDefault().valueA.ToString("N0");
                    selfUserRankParts.SetActive(true);
                    selfNoRankText.SetActive(false);
                }
                else
                {
                    // With no rank holder, only the no-rank text is visible on the self side.
                    selfUserRankParts.SetActive(false);
                    selfNoRankText.SetActive(true);
                }

                //敵ギルドのMVPの情報表示
                var enemyRankName = gvgOutBattleResultModel.GvgMvpRank.Where(gvgMvpRankAliceRecord => gvgMvpRankAliceRecord.type == 1).
                    FirstOrDefault().gvgMvpRankDetailList.Where(gvgMvpRankDetail => gvgMvpRankDetail.rank == 1).
                    FirstOrDefault().nameB;
                // The enemy side reads nameB and valueB from the same rank 1 detail, so both
                // guilds' MVPs come from one detail entry.
                if (enemyRankName != string.Empty)//不表示的情况，就是获得人数=0
                {
                    enemyRankUserNameValueText.text = enemyRankName;
                    enemyRankGuildPointValueText.text = gvgOutBattleResultModel.GvgMvpRank.Where(gvgMvpRankAliceRecord => gvgMvpRankAliceRecord.type == 1).
                    FirstOrDefault().gvgMvpRankDetailList.Where(gvgMvpRankDetail => gvgMvpRankDetail.rank == 1).
                        FirstOrDefault().valueB.ToString("N0");
                    enemyUserRankParts.SetActive(true);
                    enemyNoRankText.SetActive(false);
                }
                else
                {
                    // Mirrors the self side: with an empty enemy name, only the enemy no-rank text
                    // remains.
                    enemyUserRankParts.SetActive(false);
                    enemyNoRankText.SetActive(true);
                }
            }
        }

        #endregion
    }
}
