/*
 * Fills one row of the guild ranking list: Initialize sets the guild master view and the detail
 * button, and SetGuildRankingListView writes the guild's texts and picks the rank badge. The rank
 * number is zero-based, so 0 means first place.
 */
using Alice.Model.Guild;
using Alice.View.Deck;
using Alice.View.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildRanking
{
    public class GuildRankingList : MonoBehaviour
    {
        [SerializeField]
        private JobParts jobParts;
        [SerializeField]
        private Text guildNameValueText;
        [SerializeField]
        private Text guildLevelValueText;
        [SerializeField]
        private Text guildMemberNumValueText;
        [SerializeField]
        private Text totalPointValueText;
        [SerializeField]
        private Text guildMasterNameValueText;
        [SerializeField]
        private GameObject rankingRibbon001Image;
        [SerializeField]
        private GameObject[] rankingTextImageList;
        [SerializeField]
        private GameObject rankingRibbon002Image;
        [SerializeField]
        private Text guildRankingValueText;
        [SerializeField]
        private GameObject selectFrameImage;
        [SerializeField]
        private GameObject guildDetailButton;

        public void Initialize(GuildRankingGuildModel guildRankingGuildModel)
        {
            jobParts.Initialize(guildRankingGuildModel.MasterCharacterModel, false, null);
            jobParts.SetGuildMasterView();
            // A dissolved guild gets its detail button hidden; otherwise the button receives the
            // guild data id.
            if (!guildRankingGuildModel.IsDissolution)
            {
                guildDetailButton.GetComponent<GuildInformationButton>().SetData(guildRankingGuildModel.GuildRankingGuildDataModel.GuildDataId);
            }else{
                guildDetailButton.SetActive(false);
            }
        }

        public void SetGuildRankingListView(bool isOwn, int guildrankingNum, string guildNameValueString, int guildLevelValueNum, int guildMemberNum, string guildMasterNameValueString, int totalPointValueNum)
        {
            selectFrameImage.SetActive(isOwn);

            // This number stays only while the rank is 0 to 9; the else branch below replaces it.
            guildRankingValueText.text = guildrankingNum.ToString();
            guildNameValueText.text = guildNameValueString;
            // For example, level 5 and 12 members show as "Lv.5" and "12人".
            guildLevelValueText.text = "Lv." + guildLevelValueNum.ToString();
            guildMemberNumValueText.text = guildMemberNum.ToString() + "人";
            guildMasterNameValueText.text = guildMasterNameValueString;
            totalPointValueText.text = string.Format("{0:#,0}", totalPointValueNum);

            // Ranks 0 to 9 use the first ribbon and an image per place; any other value uses the
            // second ribbon with text.
            rankingRibbon001Image.SetActive(guildrankingNum >= 0 && guildrankingNum <= 9);
            rankingRibbon002Image.SetActive(guildrankingNum >= 10 || guildrankingNum < 0);
            if(guildrankingNum >= 0 && guildrankingNum <= 9)
            {
                // Shows only the text image whose index equals the rank, so rank 2 shows image 2,
                // the third-place badge.
                for (var i = 0; i < rankingTextImageList.Length; i++)
                {
                    rankingTextImageList[i].SetActive(i == guildrankingNum);
                }
            }else{
                // A negative rank shows "-"; otherwise the shown place is one more than the rank,
                // so 12 displays as "第13名".
                guildRankingValueText.text = guildrankingNum < 0 ? "-" : string.Format("第{0:#,0}名", guildrankingNum + 1);
            }
        }
    }
}
