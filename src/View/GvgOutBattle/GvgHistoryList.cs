/*
 * Fills one battle-history row from a GvgBattleHistoryModel: it shows either the own-guild image
 * or the enemy-guild image, never both, and writes the user name, the act time and the readable
 * text.
 */
using Alice.Model.GvgOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    public class GvgHistoryList : MonoBehaviour
    {
        [SerializeField] GameObject selfGuildImage;
        [SerializeField] GameObject enemyGuildImage;
        [SerializeField] Text guildMemberUserName;
        [SerializeField] Text gvgTimeValueText;
        [SerializeField] Text readableText;

        public void SetUI(GvgBattleHistoryModel gvgBattleHistoryModel)
        {
            selfGuildImage.SetActive(gvgBattleHistoryModel.IsOwnGuild);
            enemyGuildImage.SetActive(!gvgBattleHistoryModel.IsOwnGuild);
            guildMemberUserName.text = gvgBattleHistoryModel.UserName;
            // HH is a 24-hour clock, so a time of 3:05 PM shows as 15:05.
            gvgTimeValueText.text = gvgBattleHistoryModel.ActTime.ToString("MM/dd HH:mm");
            // Changes the two-character sequence backslash-n in the stored text into a real line
            // break, so escaped breaks show as new lines.
            readableText.text = gvgBattleHistoryModel.ReadableText.Replace("\\n", "\n");
        }
    }
}
