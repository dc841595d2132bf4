/*
 * Fills one row of the GvG matchup table from a GvgEventBattleListRecord, with side A and side B.
 * SetView picks one of two prebuilt layouts. The pre-battle layout shows names, rankings and guild
 * master names. The post-battle layout shows names, point totals, rankings and win or lose marks.
 * Both layouts also mark which side, if any, is the player's own guild, by comparing each side's
 * guild data id with the own guild's id read from GuildModelRepository.
 */
using Alice.Data.GvgEvent;
using Alice.Model.Guild;
using Alice.View.Guild;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Gvgイベント対戦表の1パーツ
    /// </summary>
    public class GvgEventBattleListParts : MonoBehaviour
    {
        #region eye

        /// <summary>
        /// 戦闘前の表示
        /// </summary>
        [Header("戰鬥結束前")] [SerializeField] private GameObject beforeBattleParts;

        /// <summary>
        /// ギルド名ボタン
        /// </summary>
        [SerializeField] private GuildInformationButton beforeGuildNameButtonA;

        /// <summary>
        /// ギルド名ボタン
        /// </summary>
        [SerializeField] private GuildInformationButton beforeGuildNameButtonB;

        /// <summary>
        /// ギルド名 A
        /// </summary>
        [SerializeField] private Text beforeGuildNameA;

        /// <summary>
        /// ギルド名 B
        /// </summary>
        [SerializeField] private Text beforeGuildNameB;

        /// <summary>
        /// 自ギルドの枠 A
        /// </summary>
        [SerializeField] private GameObject beforeOwnGuildFrameA;

        /// <summary>
        /// 自ギルドの枠 B
        /// </summary>
        [SerializeField] private GameObject beforeOwnGuildFrameB;

        /// <summary>
        /// ギルド順位 A
        /// </summary>
        [SerializeField] private Text beforeRankingA;

        /// <summary>
        /// ギルド順位 B
        /// </summary>
        [SerializeField] private Text beforeRankingB;

        /// <summary>
        /// ギルマス名 A
        /// </summary>
        [SerializeField] private Text guildMasterNameA;

        /// <summary>
        /// ギルマス名 B
        /// </summary>
        [SerializeField] private Text guildMasterNameB;

        /// <summary>
        /// 戦闘後の表示
        /// </summary>
        [Header("戰鬥結束後")] [SerializeField] private GameObject afterBattleParts;

        /// <summary>
        /// ギルド名ボタン
        /// </summary>
        [SerializeField] private GuildInformationButton afterGuildNameButtonA;

        /// <summary>
        /// ギルド名ボタン
        /// </summary>
        [SerializeField] private GuildInformationButton afterGuildNameButtonB;

        /// <summary>
        /// ギルド名 A
        /// </summary>
        [SerializeField] private Text afterGuildNameA;

        /// <summary>
        /// ギルド名 B
        /// </summary>
        [SerializeField] private Text afterGuildNameB;

        /// <summary>
        /// 自ギルドの枠 A
        /// </summary>
        [SerializeField] private GameObject afterOwnGuildFrameA;

        /// <summary>
        /// 自ギルドの枠 B
        /// </summary>
        [SerializeField] private GameObject afterOwnGuildFrameB;

        /// <summary>
        /// 総獲得ポイント A
        /// </summary>
        [SerializeField] private Text afterTotalPointA;

        /// <summary>
        /// 総獲得ポイント B
        /// </summary>
        [SerializeField] private Text afterTotalPointB;

        /// <summary>
        /// ギルド順位 A
        /// </summary>
        [SerializeField] private Text afterRankingA;

        /// <summary>
        /// ギルド順位 B
        /// </summary>
        [SerializeField] private Text afterRankingB;

        /// <summary>
        /// 勝利イメージ A
        /// </summary>
        [SerializeField] private GameObject afterWinImageA;

        /// <summary>
        /// 勝利イメージ B
        /// </summary>
        [SerializeField] private GameObject afterWinImageB;

        /// <summary>
        /// 敗北イメージ A
        /// </summary>
        [SerializeField] private GameObject afterLoseImageA;

        /// <summary>
        /// 敗北イメージ B
        /// </summary>
        [SerializeField] private GameObject afterLoseImageB;

        #endregion

        #region public method

        /// <summary>
        /// 表示を切り替える
        /// </summary>
        /// <param name="isMainBattleFinished">Gvg本戦が終わっているかどうか</param>
        /// <param name="record">Gvgイベント対戦表リストのレコード</param>
        public void SetView(bool isMainBattleFinished, GvgEventBattleListRecord record)
        {
            // MEMO:「対戦前」と「対戦後」で表示を切り替える
            var guildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();

            // The own guild's id is read once per call and compared with both sides below. If
            // neither side matches, both own-guild frames of the active layout are hidden.
            var ownGuildDataId = guildModel.GuildDataModel.GuildDataId;

            // Only one of the two layouts is active: true shows only the after-battle layout,
            // false only the before-battle one. Widgets of the hidden layout are not updated in
            // this call.
            beforeBattleParts.SetActive(!isMainBattleFinished);
            afterBattleParts.SetActive(isMainBattleFinished);
            if (!isMainBattleFinished)
            {
                // The name buttons get each side's guild data id, while the visible name texts are
                // set separately from the record's name fields.
                beforeGuildNameButtonA.SetData(record.guildDataIdA);
                beforeGuildNameButtonB.SetData(record.guildDataIdB);
                beforeGuildNameA.text = record.guildNameA;
                beforeGuildNameB.text = record.guildNameB;
                // Each frame is shown only when that side's guild id equals the own guild's id.
                beforeOwnGuildFrameA.SetActive(ownGuildDataId == record.guildDataIdA);
                beforeOwnGuildFrameB.SetActive(ownGuildDataId == record.guildDataIdB);
                // "#,0" prints the integer with group separators and no decimals, so a ranking of
                // 1234 becomes "1,234" (the separator follows the current culture).
                beforeRankingA.text = record.rankingA.ToString("#,0");
                beforeRankingB.text = record.rankingB.ToString("#,0");
                guildMasterNameA.text = record.guildMasterNameA;
                guildMasterNameB.text = record.guildMasterNameB;
            }
            else
            {
                afterGuildNameButtonA.SetData(record.guildDataIdA);
                afterGuildNameButtonB.SetData(record.guildDataIdB);
                afterGuildNameA.text = record.guildNameA;
                afterGuildNameB.text = record.guildNameB;
                afterOwnGuildFrameA.SetActive(ownGuildDataId == record.guildDataIdA);
                afterOwnGuildFrameB.SetActive(ownGuildDataId == record.guildDataIdB);
                // Point totals use the same "#,0" format, so 1500000 becomes "1,500,000".
                afterTotalPointA.text = record.totalGuildPointA.ToString("#,0");
                afterTotalPointB.text = record.totalGuildPointB.ToString("#,0");
                afterRankingA.text = record.rankingA.ToString("#,0");
                afterRankingB.text = record.rankingB.ToString("#,0");
                // Win and lose marks come only from comparing the two point totals. With A=1200
                // and B=800, A gets the win mark and B the lose mark, and the reverse when B is
                // higher. On a tie such as 500 and 500, neither win mark is shown and both lose
                // marks are.
                afterWinImageA.SetActive(record.totalGuildPointA > record.totalGuildPointB);
                afterWinImageB.SetActive(record.totalGuildPointA < record.totalGuildPointB);
                afterLoseImageA.SetActive(record.totalGuildPointA <= record.totalGuildPointB);
                afterLoseImageB.SetActive(record.totalGuildPointA >= record.totalGuildPointB);
            }
        }
        #endregion
    }
}
