/*
 * Popup for picking the ranking period: parallel on/off button arrays indexed by period value,
 * where only the button matching the chosen index shows its on state. Show casts its data to
 * InitialData, Initialize highlights the given period and fills the button labels, and PeriodType
 * exposes the current pick to callers.
 */
using System;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildRanking
{
    public class GuildPeriodSortingPopupParts : PopupView
    {
        [SerializeField]
        private GameObject[] guildPeriodOnButtonList;
        [SerializeField]
        private GameObject[] guildPeriodOffButtonList;

        public GuildRankingModel.PeriodType PeriodType { get; private set; }

        private GuildConfigModel guildConfigModel;
        /// <summary>
        /// Carries both values through Show's single generic data argument; Show requires data to
        /// be of this type.
        /// </summary>
        public class InitialData
        {
            public GuildRankingModel.PeriodType periodType;
            public GuildConfigModel guildConfigModel;
            public InitialData(GuildRankingModel.PeriodType periodType, GuildConfigModel guildConfigModel)
            {
                this.periodType = periodType;
                this.guildConfigModel = guildConfigModel;
            }
        }
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var initialData = data as InitialData;
            Initialize(initialData.periodType,initialData.guildConfigModel);
            DoShow(container, action);
        }
        public void Initialize(GuildRankingModel.PeriodType periodType, GuildConfigModel guildConfigModel)
        {
            // Highlighting sets active states and SetButtonText sets label text, so the two steps
            // touch different properties.
            OnSetGuildPeriodViewType((int)periodType);
            SetButtonText();

        }

        //各ボタン押したときに表示の切替
        public void OnSetGuildPeriodViewType(int guildPeriodType)
        {
            // An index outside the arrays hides every on button while still being cast into
            // PeriodType.
            for (var i = 0; i < guildPeriodOffButtonList.Length; i++)
            {
                guildPeriodOffButtonList[i].SetActive(i != guildPeriodType);
                guildPeriodOnButtonList[i].SetActive(i == guildPeriodType);
            }
            PeriodType = (GuildRankingModel.PeriodType)guildPeriodType;
        }

        private void SetButtonText()
        {
            // Each button index is cast to PeriodType and labelled by the switch; an index that
            // matches none of the three cases gets an empty label.
            for (var i = 0; i < guildPeriodOnButtonList.Length; i++)
            {
                var guildPeriodType = (GuildRankingModel.PeriodType)i;
                var buttonText = string.Empty;
                switch (guildPeriodType)
                {
                    case GuildRankingModel.PeriodType.DayRanking:
                        buttonText = "每日";
                        break;
                    case GuildRankingModel.PeriodType.WeekRanking:
                        buttonText = "每週";
                        break;
                    case GuildRankingModel.PeriodType.MonthRanking:
                        buttonText = "每個月";
                        break;
                }
                // Both states of a button carry the same label, so switching between them does not
                // change the text.
                guildPeriodOffButtonList[i].GetComponentInChildren<Text>().text = buttonText;
                guildPeriodOnButtonList[i].GetComponentInChildren<Text>().text = buttonText;
            }
        }
    }
}
