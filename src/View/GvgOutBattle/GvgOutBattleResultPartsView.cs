/*
 * Shows the outcome of one guild battle. Init compares the two guilds' total points and stores an
 * outcome code. It then shows the matching header, greys out the losing leader image, and writes
 * both guild names and point totals. The setters log an error on bad input, an empty name or
 * negative points, and leave that text unchanged.
 */
using Alice.Data.GvgOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    public class GvgOutBattleResultPartsView : MonoBehaviour
    {
        [SerializeField] Text battleEventHeaderText;

        [SerializeField] GameObject battleResultWinHeader;

        [SerializeField] GameObject battleResultLoseHeader;

        [SerializeField] GameObject battleResultDrawHeader;

        [SerializeField] Text myGuildNameText;

        [SerializeField] Text myGuildYellText;

        [SerializeField] Text enemyGuildNameText;

        [SerializeField] Text enemyGuildYellText;

        [SerializeField] Image battleResultMyLeader;

        [SerializeField] Image battleResultEnemyLeader;

        /// <summary>
        /// Outcome code that Init passes to SetWinLoseResult: 1 means the own guild has more
        /// points, 2 fewer, 3 equal.
        /// </summary>
        int winLoseDraw;

        public void Init(GvgResultRecord gvgResult, int battleNum)
        {
            // For example, 1200 against 900 gives 1, 900 against 1200 gives 2, and 900 against 900
            // gives 3.
            if (gvgResult.selfTotalGuildPoint > gvgResult.enemyTotalGuildPoint)
            {
                winLoseDraw = 1;
            }
            else if (gvgResult.selfTotalGuildPoint < gvgResult.enemyTotalGuildPoint)
            {
                winLoseDraw = 2;
            }
            else if (gvgResult.selfTotalGuildPoint == gvgResult.enemyTotalGuildPoint)
            {
                winLoseDraw = 3;
            }

            SetWinLoseResult(winLoseDraw);
            SetMyGuildName(gvgResult.selfGuildName);
            SetEnemyGuildName(gvgResult.enemyGuildName);
            SetMyGuildYell(gvgResult.selfTotalGuildPoint);
            SetEnemyGuildYell(gvgResult.enemyTotalGuildPoint);
        }

        /// <summary>
        /// Writes a non-empty event name into the header text.
        /// </summary>
        void SetBattleEventName(string battleEventValueString)
        {
            if (string.IsNullOrEmpty(battleEventValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            battleEventHeaderText.text = battleEventValueString;
        }

        void SetWinLoseResult(int resultWinLose)
        {
            // Each code turns exactly one of the three headers on and the other two off.
            battleResultWinHeader.SetActive(resultWinLose == 1);
            battleResultLoseHeader.SetActive(resultWinLose == 2);
            battleResultDrawHeader.SetActive(resultWinLose == 3);

            // The grey tint goes only on the losing side's leader image. Colors are set but never
            // restored here, so on a draw both images keep whatever color they already had.
            if (resultWinLose == 1)
            {
                battleResultEnemyLeader.color = new Color32(105, 105, 105, 255);
            }
            else if (resultWinLose == 2)
            {
                battleResultMyLeader.color = new Color32(105, 105, 105, 255);
            }
        }

        void SetMyGuildName(string myGuildNameValueString)
        {
            if (string.IsNullOrEmpty(myGuildNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myGuildNameText.text = myGuildNameValueString;
        }

        void SetEnemyGuildName(string enemyGuildNameValueString)
        {
            if (string.IsNullOrEmpty(enemyGuildNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            enemyGuildNameText.text = enemyGuildNameValueString;
        }

        void SetMyGuildYell(int myGuildYellValue)
        {
            // Only negative totals are rejected; zero is written as "0".
            if (myGuildYellValue < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myGuildYellText.text = myGuildYellValue.ToString("N0");
        }

        void SetEnemyGuildYell(int enemyGuildYellValue)
        {
            if (enemyGuildYellValue < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            enemyGuildYellText.text = enemyGuildYellValue.ToString("N0");
        }
    }
}
