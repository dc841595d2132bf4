/*
 * Fills one side of a match entry: guild name, rank, master name, the guild id for the detail
 * button, and whether the selected frame is visible.
 */
using UnityEngine;

using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// 対戦一覧のリストを表示するクラス
    /// </summary>
    public class GvgEventVersusItemView : MonoBehaviour
    {
        private const string rankStringFormat = "第{0}名";

        [SerializeField] private Text guildNameText;

        [SerializeField] private Text guildRankText;

        [SerializeField] private Text guildMasterNameText;

        [SerializeField] private GameObject guildSelectedFrameParts;
        
        [SerializeField] private GvgEventGuildDetailButton gvgEventGuildDetailButton;

        public void SetUI(string guildName, int guildRank, string guildMasterName, int guildDataId, bool isSelected = false)
        {
            guildNameText.text = guildName;
            // The rank is formatted with group separators and no decimals before being placed into
            // the rank template, e.g. 1234 becomes 1,234.
            guildRankText.text = string.Format(rankStringFormat, guildRank.ToString("#,0"));
            guildMasterNameText.text = guildMasterName;
            gvgEventGuildDetailButton.SetGuildDataId(guildDataId);
            guildSelectedFrameParts.SetActive(isSelected);
        }
    }
}
