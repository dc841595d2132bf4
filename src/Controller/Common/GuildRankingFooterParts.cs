/*
 * Writes a pager label string into the footer's Text; null is rejected with an error log and
 * leaves the current label as it is, while an empty string is still written.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Controller.Common
{
    public class GuildRankingFooterParts : MonoBehaviour
    {
        [SerializeField]
        private Text guildRankingFooterPagerValueText;

        public void SetGuildRankingFooterPagerValueText(string guildRankingFooterPagerValueString)
        {
            if(guildRankingFooterPagerValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            guildRankingFooterPagerValueText.text = guildRankingFooterPagerValueString;
        }
    }
}
