/*
 * Shows a user rank with thousands grouping. A negative value logs an error and leaves the text
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class UserRank : MonoBehaviour
    {
        [SerializeField] private Text userRankValueText;

        public void SetUserRankValueView(int userRankValueNum)
        {
            if (userRankValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            userRankValueText.text = userRankValueNum.ToString("#,0");
        }

    }
}
