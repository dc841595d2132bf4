/*
 * Sets the ranking button label from a GuildRankType: S through D each get their own "X Rank"
 * text, and any other value shows "-".
 */
using Alice.Config.Guild;
using UnityEngine;

namespace Alice.View.GvgResult
{
    public class GvgRankRewardHeaderView : MonoBehaviour
    {
        [SerializeField] UnityEngine.UI.Text rankingButtonText;

        public void SetRankingButtonText(GuildRankType guildRankType)
        {
            switch(guildRankType)
            {
                case GuildRankType.S:
                    rankingButtonText.text = "S Rank";
                    break;
                case GuildRankType.A:
                    rankingButtonText.text = "A Rank";
                    break;
                case GuildRankType.B:
                    rankingButtonText.text = "B Rank";
                    break;
                case GuildRankType.C:
                    rankingButtonText.text = "C Rank";
                    break;
                case GuildRankType.D:
                    rankingButtonText.text = "D Rank";
                    break;
                default:
                    rankingButtonText.text = "-";
                    break;
            }
        }
    }
}
