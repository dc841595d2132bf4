/*
 * Switches between two ranking tabs by showing one of two button objects for each tab; a single
 * flag decides which tab looks enabled, and that flag flips on every call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildRankingMenuButtonParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject guildUpperLevelRankingEnableButton;
        [SerializeField]
        private GameObject guildUpperLevelRankingDisableButton;
        [SerializeField]
        private GameObject guildMyselfRankingEnableButton;
        [SerializeField]
        private GameObject guildMyselfRankingDisableButton;
        [SerializeField]
        private Dropdown GuildRankingDropDown;
        [SerializeField]
        private Dropdown PeriodDropDown;

        private bool isGuildUpperLevelRanking = false;
        private void Start()
        {
            // With the flag starting false, the first call leaves the myself tab enabled and the
            // upper-level tab disabled, then sets the flag to true.
            OnGuildRankingButton();
        }
        public void OnGuildRankingButton()
        {
            guildUpperLevelRankingEnableButton.SetActive(isGuildUpperLevelRanking);
            guildUpperLevelRankingDisableButton.SetActive(!isGuildUpperLevelRanking);
            guildMyselfRankingEnableButton.SetActive(!isGuildUpperLevelRanking);
            guildMyselfRankingDisableButton.SetActive(isGuildUpperLevelRanking);
            // The flag is flipped after the objects are set, so each call shows the state opposite
            // to the one before.
            isGuildUpperLevelRanking = !isGuildUpperLevelRanking;
        }
    }
}
