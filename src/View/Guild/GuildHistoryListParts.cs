/*
 * Initializes the guild history panel from a title-history model. It logs the guild name and each
 * title entry's master id and name, fills the first five history rows through their
 * GuildHistoryList components with fixed literal text and time, and shows the guild creation date.
 * The model's title entries reach only the log, not the rows.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Alice.Util;
using Alice.Model.Guild;

namespace Alice.View.Guild
{
    public class GuildHistoryListParts : MonoBehaviour
    {
        /// <summary>ギルド履歴の表示対象リスト</summary>
        [SerializeField]
        GameObject guildHistoryViewList;

        /// <summary>ギルド履歴リスト表示先GameObjectリスト</summary>
        [SerializeField]
        GameObject[] guildHistoryList;

        /// <summary>ギルド創設日</summary>
        [SerializeField]
        Text guildCreatedTimeValueText;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="guildTitleHistoryModel"></param>
        public void Initialize(GuildTitleHistoryModel guildTitleHistoryModel)
        {
            // Reads through the model's GuildModel and GuildDataModel, so a null anywhere in that
            // chain throws before any row is filled.
            Debug.LogFormat("GuildHistoryListParts {0}", guildTitleHistoryModel.GuildModel.GuildDataModel.GuildName);

            foreach(var history in guildTitleHistoryModel.GuildTitleModelList)
            {
                Debug.LogFormat("GuildHistoryListParts {0} {1}", history.GuildTitleMstModel.GuildTitleMstId, history.GuildTitleMstModel.Name);
            }
            // 暫定的にガワだけ表示
            guildHistoryList[0].GetComponent<GuildHistoryList>().SetGuildHistoryListView(0, "活動1號", new System.DateTime(2008, 4, 10, 6, 30, 0), "在此說明活動喔");
            // Rows 0 to 4 are indexed directly, so the array needs five elements, each carrying a
            // GuildHistoryList component. Every row passes role index 0, so each shows its first
            // role marker.
            guildHistoryList[1].GetComponent<GuildHistoryList>().SetGuildHistoryListView(0, "活動2號", new System.DateTime(2008, 4, 10, 6, 30, 0), "在此說明活動喔");
            guildHistoryList[2].GetComponent<GuildHistoryList>().SetGuildHistoryListView(0, "活動3號", new System.DateTime(2008, 4, 10, 6, 30, 0), "在此說明活動喔");
            guildHistoryList[3].GetComponent<GuildHistoryList>().SetGuildHistoryListView(0, "活動4號", new System.DateTime(2008, 4, 10, 6, 30, 0), "在此說明活動喔");
            guildHistoryList[4].GetComponent<GuildHistoryList>().SetGuildHistoryListView(0, "活動5號", new System.DateTime(2008, 4, 10, 6, 30, 0), "在此說明活動喔");

            // The creation date is taken from the same GuildDataModel that supplied the logged
            // name.
            this.SetGuildCreatedTimeView(guildTitleHistoryModel.GuildModel.GuildDataModel.CreatedTime);
        }

        /// <summary>
        /// ギルド創設日の表示をセットする
        /// </summary>
        /// <param name="guildCreatedTime"></param>
        public void SetGuildCreatedTimeView(System.DateTime guildCreatedTime)
        {
            // The custom format keeps only the date part, so two times on the same day display
            // identically.
            this.guildCreatedTimeValueText.text = guildCreatedTime.ToString("yyyy/MM/dd");
        }
    }
}
