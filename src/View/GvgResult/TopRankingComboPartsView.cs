/*
 * One top-ranking row showing a rank and a name/value pair for each of two guilds. Start fills it
 * once with fixed literals through three setters. Each setter checks its input and logs an error
 * instead of writing a bad value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    public class TopRankingComboPartsView : MonoBehaviour
    {
        [SerializeField] private Text rankValueText       = null;
        [SerializeField] private Text myGuildNameText     = null;
        [SerializeField] private Text myGuildObtainValueText     = null;
        [SerializeField] private Text enemyGuildNameText  = null;
        [SerializeField] private Text enemyGuildObtainValueText  = null;

        private void Start()
        {
            SetRankValue(1);
            SetMyGuildData("PokePoke", 999999);
            SetEnemyGuildData("PokePoke", 999999);
        }

        ///<summary>
        ///取得したいRankの値をテキストに反映。
        ///</summary>
        private void SetRankValue(int rankingValue)
        {
            // A rank of zero or less logs an error and keeps the old rank text.
            if (rankingValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            rankValueText.text = rankingValue.ToString();
        }

        ///<summary>
        ///リストに格納したい値をテキストにセットする
        ///<param nameValueString>ギルド名</param>
        ///<param obtainValue>獲得Combo値</param>
        ///</summary>
        private void SetMyGuildData(string nameValueString, int obtainValue)
        {
            // Both checks come before any write, so an empty name or a value of zero or less
            // leaves both texts as they were.
            if (string.IsNullOrEmpty(nameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            if (obtainValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myGuildNameText.text = nameValueString;
            // "N0" adds culture-specific digit grouping with no decimals, so 999999 becomes
            // "999,999" under en-US.
            myGuildObtainValueText.text = obtainValue.ToString("N0");
        }

        ///<summary>
        ///リストに格納したい値をテキストにセットする
        ///<param nameValueString>ギルド名</param>
        ///<param obtainValue>獲得Combo値</param>
        ///</summary>
        private void SetEnemyGuildData(string nameValueString, int obtainValue)
        {
            // The enemy side is checked independently, so a failure here does not undo the values
            // already written for the own side.
            if (string.IsNullOrEmpty(nameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            if (obtainValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            enemyGuildNameText.text = nameValueString;
            enemyGuildObtainValueText.text = obtainValue.ToString("N0");
        }

    }

}
