/*
 * Shows one guild member's name, rank level, total power and last login text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildUserInformation : MonoBehaviour
    {
        [SerializeField]
        private Text userNameValueText;

        /// <summary>
        /// Shown as "Rank." followed by the number, so 35 becomes "Rank.35".
        /// </summary>
        [SerializeField]
        private Text userLevelValueText;

        /// <summary>
        /// Formatted with "{0:#,0}", so 1234567 shows as "1,234,567" and 0 as "0" where the culture
        /// uses commas.
        /// </summary>
        [SerializeField]
        private Text totalPowerValueText;

        [SerializeField]
        private Text loginValueText;

        /// <summary>
        /// ユーザー情報セット
        /// </summary>
        public void SetGuildUserInformationView(string userNameValueString, int userLevelValueNum, int totalPowerValueNum, string recentLoginTime)
        {
            // ユーザー名
            userNameValueText.text = userNameValueString;
            // Lv
            userLevelValueText.text = "Rank." + userLevelValueNum.ToString();
            // 累計戦力値
            totalPowerValueText.text = string.Format("{0:#,0}", totalPowerValueNum);
            // ログイン
            loginValueText.text = recentLoginTime;
        }
    }
}
