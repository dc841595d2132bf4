/*
 * Fills one row of the GvG guild ranking list from a GvgEventRankingDataListRecord. SetView builds
 * a character model for the guild master to drive the job display and writes the guild's name,
 * level, member count, master name and point values. It then marks the row if it belongs to the
 * player's own guild. Finally it shows the rank either as one of the top-ten images or as text. A
 * caller flag chooses whether the overall rank or the main-battle-term rank is shown.
 */
using Alice.Controller.Deck;
using Alice.Data.GvgEvent;
using Alice.Model.Character;
using Alice.Model.Guild;
using Alice.View.Deck;
using Alice.View.Guild;
using Alice.Model.Config;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Both the top and the self ranking scroll views fill their reused rows through this
    /// component's SetView.
    /// </summary>
    public class GvgEventRankingList : MonoBehaviour
    {
        #region inspectot

        /// <summary>
        /// ジョブ表示
        /// </summary>
        [SerializeField] private JobParts jobParts;

        /// <summary>
        /// ギルド名
        /// </summary>
        [SerializeField] private Text guildName;

        /// <summary>
        /// ギルドランク
        /// </summary>
        [SerializeField] private Text guildRank;

        /// <summary>
        /// メンバー人数
        /// </summary>
        [SerializeField] private Text guildMemberNum;

        /// <summary>
        /// ギルドマスター
        /// </summary>
        [SerializeField] private Text guildMasterName;

        /// <summary>
        /// 勝利獲得ポイント
        /// </summary>
        [SerializeField] private Text winPointText;

        /// <summary>
        /// ギルドポイント
        /// </summary>
        [SerializeField] private Text pointText;

        /// <summary>
        /// ギルドランキング
        /// </summary>
        [SerializeField] private Text rankingText;

        /// <summary>
        /// 自分のギルドの枠
        /// </summary>
        [SerializeField] private GameObject selfGuildFrame;

        /// <summary>
        /// ギルドボタン
        /// </summary>
        [SerializeField] private GuildInformationButton guildInfoButton;

        /// <summary>
        /// ギルドランキング表記 1〜10位（リボン001の上下位置が変わる）
        /// </summary>
        [SerializeField] private GameObject rankingRibbon001Image;

        /// <summary>
        /// ギルドランキング10位以下の表示テキストリスト
        /// </summary>
        [SerializeField] private GameObject[] rankingTextImageList;

        /// <summary>
        /// ギルドランキング表記 10位以下（リボン001の上下位置が変わる）
        /// </summary>
        [SerializeField] private GameObject rankingRibbon002Image;

        #endregion

        #region private field
        /// <summary>
        /// Holds the rank chosen on the latest SetView call; every ribbon, image and text decision
        /// below reads it.
        /// </summary>
        private int ranking;
        #endregion
        
        /// <summary>
        /// ギルドランキングリストでテキスト等の設定をする
        /// </summary>
        /// <param name="record">ギルドランキングリスト</param>
        /// <param name="isRankingInBattleTerm">本戦期間中の順位を表示するかどうか</param>
        public void SetView(GvgEventRankingDataListRecord record, bool isRankingInBattleTerm)
        {
            // The guild master's character model is built from the record's user id and GvG
            // character master id, and the job display is initialised from it.
            var guildMasterModel = AriesSingleton<CharacterModelFactory>.Instance.CreateByData(
                record.guildMasterUserId,
                record.guildMasterGvgCharacterMstId,
                0);
            jobParts.InitializeForList(guildMasterModel, false);
            guildName.text = record.guildName;
            // Level, counts and points use "#,0", so a level of 12 shows as "Lv.12" and 3450
            // points as "3,450".
            guildRank.text = $"Lv.{record.guildLevel.ToString("#,0")}";
            guildMemberNum.text = record.memberNum.ToString("#,0");
            guildMasterName.text = record.guildMasterName;
            winPointText.text = record.winPoint.ToString("#,0");
            pointText.text = record.point.ToString("#,0");
            // The own-guild frame is shown only when the record's guild id equals the player's
            // guild id. The info button gets the same record id.
            var ownGuildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();
            selfGuildFrame.SetActive(ownGuildModel.GuildDataModel.GuildDataId == record.guildDataId);
            guildInfoButton.SetData(record.guildDataId);
            if (isRankingInBattleTerm)
            {
                ranking = record.rankingInBattleTerm;
            }
            else
            {
                ranking = record.ranking;
            }
            // Ranks 1 to 10 use one ribbon; 11 and up, and a rank of 0 or less, use the other.
            rankingRibbon001Image.SetActive(ranking >= 1 && ranking <= 10);
            rankingRibbon002Image.SetActive(ranking >= 11 || ranking < 1);
            // For ranks 1 to 10, the image list is scanned and only the entry at index ranking - 1
            // is shown, so rank 3 turns on index 2 and hides the rest. The list must be ordered by
            // rank, and a rank past its length shows no image. Other ranks go to the text path,
            // where 1234 becomes "第1,234名".
            if (ranking >= 1 && ranking <= 10)
            {
                for (var i = 0; i < rankingTextImageList.Length; i++)
                {
                    rankingTextImageList[i].SetActive(i + 1 == ranking);
                }
            }
            else
            {
                // A rank of 0 or less (unranked) shows "-".
                rankingText.text = ranking < 1 ? "-" : $"第{ranking:#,0}名";
            }
        }
    }
}
