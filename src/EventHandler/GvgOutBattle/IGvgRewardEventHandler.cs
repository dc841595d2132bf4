/*
 * Declares the guild battle reward screen callbacks: selecting a reward tab, opening the rank
 * selection popup and confirming a chosen guild rank.
 */
using Alice.Config.Guild;
using Alice.View.GvgOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgOutBattle
{
    public interface IGvgRewardEventHandler : IEventSystemHandler
    {
        void OnTabSelected(GvgRewardTabType gvgRewardTabType);
        void OnShowRankSelectionPopup();
        void OnRankSelectionOKButtonClicked(GuildRankType guildRankType);
    }
}
