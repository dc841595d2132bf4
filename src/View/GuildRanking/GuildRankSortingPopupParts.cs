/*
 * Popup for picking a guild rank filter, with buttons in the reverse of the config's rank order.
 * Initialize stores the config, maps the incoming rank to a button index through ReverseRankIndex,
 * highlights that button, labels the buttons from the reversed rank list and shows the matching
 * sort-type buttons. A click on a rank button maps the button index back through ReverseRankIndex
 * into Rank, which callers read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildRanking
{
    public class GuildRankSortingPopupParts : PopupView
    {
        [SerializeField]
        private GameObject[] guildRankOnButtonList;
        [SerializeField]
        private GameObject[] guildRankOffButtonList;
        [SerializeField]
        private GameObject[] guildRankSortTypeButtonList;
        public int Rank { get; private set; }

        public class InitialData
        {
            public int rank;
            public GuildConfigModel guildConfigModel;
            public InitialData(int rank, GuildConfigModel guildConfigModel)
            {
                this.rank = rank;
                this.guildConfigModel = guildConfigModel;
            }
        }


        private GuildConfigModel guildConfigModel;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var initialData = data as InitialData;
            Initialize(initialData.rank,initialData.guildConfigModel);
            DoShow(container, action);
        }

        public void Initialize(int rank, GuildConfigModel guildConfigModel)
        {
            // This must be set first, because the highlight and sort-type steps below read the
            // config.
            this.guildConfigModel = guildConfigModel;
            // Rank briefly holds the button index; OnSetGuildRankViewType then overwrites it with
            // that index passed back through ReverseRankIndex.
            Rank = guildConfigModel.ReverseRankIndex(rank);
            OnSetGuildRankViewType(Rank);
            // GuildRankList hands out a new copy on each read, so SetButtonText's reversal leaves
            // the config model's own order unchanged.
            SetButtonText(guildConfigModel.GuildRankList);
            OnSetGuildRankSortTypeButton(guildConfigModel.GuildRankList);
        }

        public void OnSetGuildRankViewType(int guildRankType)
        {
            // Buttons whose index is at or above the rank count are hidden. The rest show only the on
            // state at guildRankType.
            for (var i = 0; i < guildRankOffButtonList.Length; i++)
            {
                if (guildConfigModel.GuildRankList.Count <= i)
                {
                    guildRankOffButtonList[i].SetActive(false);
                    guildRankOnButtonList[i].SetActive(false);
                }else{
                    guildRankOffButtonList[i].SetActive(i != guildRankType);
                    guildRankOnButtonList[i].SetActive(i == guildRankType);
                }
            }
            Rank = guildConfigModel.ReverseRankIndex(guildRankType);
        }

        private void SetButtonText(List<string> guildRankList)
        {
            // Reversing puts the last rank on button 0, so ranks [A, B, C] label the buttons C, B,
            // A; the button arrays need at least as many entries as there are ranks.
            guildRankList.Reverse();
            for (var i = 0; i < guildRankList.Count; i++)
            {
                guildRankOffButtonList[i].GetComponentInChildren<Text>().text = guildRankList[i];
                guildRankOnButtonList[i].GetComponentInChildren<Text>().text = guildRankList[i];
            }
        }

        private void OnSetGuildRankSortTypeButton(List<string> guildRankList)
        {
            for (var i = 0; i < guildRankSortTypeButtonList.Length; i++)
            {
                guildRankSortTypeButtonList[i].SetActive(false);
            }

            // Each rank index is mapped through ReverseRankIndex and its sort-type button shown;
            // mapped indices past the array end are skipped, and the buttons hidden above stay
            // hidden.
            for (var i = 0; i < guildRankList.Count; i++)
            {
                var reverseRank = guildConfigModel.ReverseRankIndex(i);
                if (reverseRank > guildRankSortTypeButtonList.Length - 1) continue;
                guildRankSortTypeButtonList[reverseRank].SetActive(true);
            }
        }
    }
}
