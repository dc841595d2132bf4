/*
 * Fills one row of the battle schedule from a GvgScheduleRecord. A null first guild name means no
 * match, and only the no-match objects are shown. Otherwise the row shows the result object chosen
 * by comparing the two point totals, an ended or upcoming badge, the opposing guild name and the
 * player's Front or Back position. It also gives the detail button an InitialData made from the
 * battle's data id and number, for use when it changes scene.
 */
using Alice.Controller.GvgOutBattle;
using Alice.Data.GvgOutBattle;
using Alice.View.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    public class GvgOutBattleTopDetailPartsView : MonoBehaviour
    {
        /// <summary>
        /// Matches partySequence: Front is 1 and Back is 2.
        /// </summary>
        public enum Position
        {
            Front = 1,
            Back
        }

        [SerializeField] Text matchDetailTimeText;

        [SerializeField] Text enemyGuildText;

        [SerializeField] Text playerPositionText;

        [SerializeField] GameObject nextMatchBadge;

        [SerializeField] GameObject endMatchBadge;

        [SerializeField] GameObject resultObj;

        [SerializeField] GameObject resultLoseObj;

        [SerializeField] GameObject resultDrawObj;

        [SerializeField] GameObject noMatchObj;

        [SerializeField] GameObject matchDetailDataParts;

        [SerializeField] GameObject noMatchingObj;

        [SerializeField] GameObject matchDetailDisableButton;

        [SerializeField] TransitionSceneButtonWithValue matchDetailButton;

        public void Init(GvgScheduleRecord gvgSchedule, int battleNum)
        {
            // The time range is written before the match check, so rows with no match still show
            // it.
            SetMatchDetailTime(gvgSchedule.battleStartTime, gvgSchedule.battleEndTime);

            // A null guildDataNameA marks a slot with no opponent; an empty string does not count
            // as null and takes the match branch.
            if (gvgSchedule.guildDataNameA == null)
            {
                matchDetailDataParts.SetActive(false);
                noMatchingObj.SetActive(true);
                noMatchObj.SetActive(true);
            }
            else
            {
                matchDetailDataParts.SetActive(true);
                noMatchingObj.SetActive(false);
                noMatchObj.SetActive(false);

                // Exactly one result object is turned on, chosen by comparing A's points with B's;
                // none of them is turned off here, so a reused row can keep one that was switched
                // on earlier.
                if (gvgSchedule.totalGuildPointA > gvgSchedule.totalGuildPointB)
                {
                    resultObj.SetActive(true);
                }
                else if (gvgSchedule.totalGuildPointA < gvgSchedule.totalGuildPointB)
                {
                    resultLoseObj.SetActive(true);
                }
                else if (gvgSchedule.totalGuildPointA == gvgSchedule.totalGuildPointB)
                {
                    resultDrawObj.SetActive(true);
                }

                // An ended battle shows the end badge and hides the disable button; any other
                // battle shows the next-match badge.
                if (gvgSchedule.isEndBattle)
                {
                    endMatchBadge.SetActive(true);
                    matchDetailDisableButton.SetActive(false);
                }
                else
                {
                    nextMatchBadge.SetActive(true);
                    noMatchObj.SetActive(false);
                }

                SetEnemyGuild(gvgSchedule.guildDataNameB);

                // The int is cast straight to the enum; a value other than 1 or 2 matches no case
                // and leaves the position text as it was.
                SetPlayerPosition((Position)gvgSchedule.partySequence);

                // Carries the schedule's gvgDataId and the 1-based battle number to the scene the
                // detail button opens.
                var initialData = new GvgOutBattleResultController.InitialData(gvgSchedule.gvgDataId, battleNum);
                matchDetailButton.SetData(initialData);
            }
        }

        void SetMatchDetailTime(DateTime battleStartTime, DateTime battleEndTime)
        {
            // Two-digit hours and minutes joined by a wave dash, for example "19:00〜19:30".
            matchDetailTimeText.text =
                battleStartTime.Hour.ToString("00") + ":" + battleStartTime.Minute.ToString("00") + "〜" + battleEndTime.Hour.ToString("00") + ":" + battleEndTime.Minute.ToString("00");
        }

        void SetEnemyGuild(string guildDataNameB)
        {
            if (guildDataNameB == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            enemyGuildText.text = guildDataNameB;
        }

        void SetPlayerPosition(Position pos)
        {
            switch (pos)
            {
                case Position.Front:
                    playerPositionText.text = "前衛";
                    // Front is written in red (255, 0, 0) and Back in blue (0, 98, 218).
                    playerPositionText.color = new Color32(255, 0, 0, 255);
                    break;
                case Position.Back:
                    playerPositionText.text = "後衛";
                    playerPositionText.color = new Color32(0, 98, 218, 255);
                    break;
            }
        }
    }
}
