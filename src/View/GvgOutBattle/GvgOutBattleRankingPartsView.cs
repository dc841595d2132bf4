/*
 * Shows the top contributor of each guild in a finished battle, or a "still calculating" panel
 * when results are not ready. Init decides which case applies from the own guild's top-ranker
 * name. It then writes both names and each guild's points. An empty enemy name gets a placeholder
 * in place of the points. The name and point setters log an error on null and keep the old text.
 */
using Alice.Data.GvgOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    public class GvgOutBattleRankingPartsView : MonoBehaviour
    {
        [SerializeField] GameObject calculatingResultRankParts;

        [SerializeField] Text myGuildTopRankNameText;

        [SerializeField] Text myGuildTopRankYellText;

        [SerializeField] Text enemyGuildTopRankNameText;

        [SerializeField] Text enemyGuildTopRankYellText;

        [SerializeField] Button resultRankDetailbutton;

        public void Init(GvgResultRecord gvgResult, int battleNum)
        {
            // A null or empty own top-ranker name means results are pending: only the calculating
            // panel is turned on, and every other text keeps its earlier value.
            if (string.IsNullOrEmpty(gvgResult.selfRankUserName))
            {
                SetCalculateResult(true);
                return;
            }
            else
            {
                // Hides the calculating panel again, so a view reused after results arrive does
                // not keep showing it.
                SetCalculateResult(false);
            }

            SetMyGuildTopRankName(gvgResult.selfRankUserName);
            SetEnemyGuildTopRankName(gvgResult.enemyRankUserName);

            if (gvgResult.selfRankUserName == string.Empty)
            {
                SetMyGuildTopRankYell("從缺");
            }
            else
            {
                // N0 formats with group separators and no decimals, for example 1234567 with its
                // thousands grouped.
                SetMyGuildTopRankYell(gvgResult.selfRankGuildPoint.ToString("N0"));
            }
            // Only an exactly empty enemy name gets the placeholder; a null name falls through to
            // the points branch, while its name setter logs an error.
            if (gvgResult.enemyRankUserName == string.Empty)
            {
                SetEnemyGuildTopRankYell("從缺");
            }
            else
            {
                SetEnemyGuildTopRankYell(gvgResult.enemyRankGuildPoint.ToString("N0"));
            }
        }

        void SetCalculateResult(bool calculatingBool)
        {
            calculatingResultRankParts.SetActive(calculatingBool);
        }

        void SetMyGuildTopRankName(string myGuildNameValueString)
        {
            if (myGuildNameValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myGuildTopRankNameText.text = myGuildNameValueString;
        }

        void SetEnemyGuildTopRankName(string enemyGuildNameValueString)
        {
            if (enemyGuildNameValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            enemyGuildTopRankNameText.text = enemyGuildNameValueString;
        }

        void SetMyGuildTopRankYell(string myGuildYellValue)
        {
            if (myGuildYellValue == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myGuildTopRankYellText.text = myGuildYellValue;
        }

        void SetEnemyGuildTopRankYell(string enemyGuildYellValue)
        {
            if (enemyGuildYellValue == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            enemyGuildTopRankYellText.text = enemyGuildYellValue;
        }
    }
}
