/*
 * Draws one MVP ranking panel in the guild battle results. SetData stores the top ranks, the
 * player's own rank record and the ranking type from a server record, and it writes the type name.
 * SetUI must be called afterwards to draw them. Each rank row has an own-guild side (A) and an
 * enemy side (B), and each side shows either a member entry or an empty placeholder. The player's
 * block shows a rank image, name and points when a self record exists; otherwise it shows a
 * message for the ranking type.
 */
using Alice.Data.GvgOutBattle;
using Alice.Model.GvgOutBattle;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.User;

using static Alice.Model.GvgOutBattle.GvgMvpRankingType;

namespace Alice.View.GvgOutBattle
{
    /// <summary>
    /// ギルド戦_ギルドMVP_ランキングパーツ
    /// </summary>
    public class GuildPointRankingParts : MonoBehaviour
    {
        [SerializeField]
        private Text guildPointTypeNameValueText;
        /// <summary>
        /// These per-row arrays are indexed by rank row, so each needs at least as many elements as
        /// topFiveRank has entries.
        /// </summary>
        [SerializeField]
        private GameObject [] ownMemberPartsList;
        [SerializeField]
        private GameObject [] ownNoMemberList;
        [SerializeField]
        private GameObject [] enemyMemberPartsList;
        [SerializeField]
        private GameObject [] enemyNoMemberList;

        [SerializeField]
        private Text []  ownMemberNameTextList;
        [SerializeField]
        private Text []  ownMemberPointTextList;
        [SerializeField]
        private Text []  enemyMemberNameTextList;
        [SerializeField]
        private Text []  enemyMemberPointTextList;

        [SerializeField]
        private Text  myNoRankDataText;
        [SerializeField]
        private GameObject  myUserRankParts;

        /// <summary>
        /// One image per rank position; index i is shown for rank i+1.
        /// </summary>
        [SerializeField]
        private GameObject [] selfRankImageList;
        [SerializeField]
        private Text  selfNameText;
        [SerializeField]
        private Text  selfPointText;

        /// <summary>
        /// Set by SetData; SetUI reads it without a null check, so SetData must run first.
        /// </summary>
        private GvgMvpRankDetail[]               topFiveRank;

        private SelfRankAliceRecord              selfRank;

        private GvgMvpRankingType                gvgMvpRankingType;

        /// <summary>
        /// GetResultで受けとったサーバーからのデータを受け取る
        /// </summary>
        public void SetData(GvgMvpRankAliceRecord gvgMvpRankAliceRecord, SelfRankAliceRecord selfRank)
        {
            topFiveRank =  gvgMvpRankAliceRecord.gvgMvpRankDetailList;
            this.selfRank = selfRank;
            guildPointTypeNameValueText.text = gvgMvpRankAliceRecord.typeName;
            // The record's numeric type is cast to the enum that SetUI uses to pick the no-rank
            // message.
            gvgMvpRankingType = (GvgMvpRankingType)gvgMvpRankAliceRecord.type;
        }

        /// <summary>
        /// UI反映
        /// </summary>
        public void SetUI()
        {
            for( int i = 0; i < topFiveRank.Length ; i += 1)
            {
                // A user id of zero or less marks an empty slot: the placeholder is shown and the
                // member part hidden. The same rule applies to side B below.
                if (topFiveRank[i].userIdA <= 0
                ) {
                    ownNoMemberList[i].SetActive(true);
                    ownMemberPartsList[i].SetActive(false);
                }
                else
                {
                    ownNoMemberList[i].SetActive(false);
                    ownMemberPartsList[i].SetActive(true);
                }

                if (topFiveRank[i].userIdB <= 0
                ) {
                    enemyNoMemberList[i].SetActive(true);
                    enemyMemberPartsList[i].SetActive(false);
                }
                else
                {
                    enemyNoMemberList[i].SetActive(false);
                    enemyMemberPartsList[i].SetActive(true);
                }

                // Name and points are written only for filled slots, so empty slots keep their
                // previous text. Points use group separators, e.g. 25000 shows as 25,000.
                if (topFiveRank[i].userIdA > 0
                ) {
                    ownMemberNameTextList[i].text = topFiveRank[i].nameA;
                    ownMemberPointTextList[i].text = topFiveRank[i].valueA.ToString("#,0");
                }
                if (topFiveRank[i].userIdB > 0
                ) {
                    enemyMemberNameTextList[i].text = topFiveRank[i].nameB;
                    enemyMemberPointTextList[i].text = topFiveRank[i].valueB.ToString("#,0");
                }
            }

            // A missing self record means the player has no rank for this ranking type.
            if (selfRank != null)
            {
                for (int i = 0; i < selfRankImageList.Length; i++)
                {
                    // Only the image matching the rank is active; e.g. rank 2 activates index 1. A
                    // rank above the image count, or zero, activates none.
                    selfRankImageList[i].SetActive(i+1 == selfRank.rank);
                }
                
                // The displayed name comes from the player's own user model, not from the self
                // record.
                var user = AriesSingleton<UserModelRepository>.Instance.GetOwn();

                selfNameText.text = user.Name;
                selfPointText.text = selfRank.point.ToString("#,0");
                myUserRankParts.SetActive(true);
                myNoRankDataText.gameObject.SetActive(false);
            }
            else
            {
                // Picks a message saying the player's amount for this type was zero and is
                // therefore not counted. A type with no case leaves the text unchanged.
                switch (gvgMvpRankingType)
                {
                    case guildPoint:
                        myNoRankDataText.text = "由於獲得生命量為0，因此不在統計對象內";
                        break;
                    case hpRecover:
                        myNoRankDataText.text = "由於回復量為0，因此不在統計對象內";
                        break;
                    case buffAttack:
                        myNoRankDataText.text = "由於攻擊支援量為0，因此不在統計對象內";
                        break;
                    case buffDefence:
                        myNoRankDataText.text = "由於防禦支援量為0，因此不在統計對象內";
                        break;
                    case debuffAttack:
                        myNoRankDataText.text = "由於攻擊妨礙量為0，因此不在統計對象內";
                        break;
                    case debuffDefence:
                        myNoRankDataText.text = "由於防禦妨礙量為0，因此不在統計對象內";
                        break;
                    case comboCount:
                        myNoRankDataText.text = "由於連擊數為0，因此不在統計對象內";
                        break;
                }

                myUserRankParts.SetActive(false);
                myNoRankDataText.gameObject.SetActive(true);
            }
        }
    }
}
