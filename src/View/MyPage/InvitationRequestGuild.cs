/*
 * Fills one guild entry of the guild invitation list. Initialize hands the invitation model to the
 * info, approve and deny buttons, then sets the guild master's job image and the rank type.
 * SetGuildNameView and SetGuildInfomationView write the text values passed in by the list.
 * Initialize dereferences GuildInvitedToGuildDataModel several times, so a null there throws.
 */
using Alice.Model.Guild;
using Alice.View.Deck;
using Alice.View.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MyPage
{
    /// <summary>
    /// ギルド承認依頼画面ギルドパーツ.
    /// </summary>
    public class InvitationRequestGuild : MonoBehaviour
    {
        [SerializeField]
        private Text guildNameValueText;
        [SerializeField]
        private Text guildLevelValueText;
        [SerializeField]
        private Text guildMasterValueText;
        [SerializeField]
        private Text guildRankNumValueText;
        [SerializeField]
        private Text guildMemberValueText;
        [SerializeField]
        private Text guildCommentValueText;

        [SerializeField]
        private JobParts jobParts;

        [SerializeField]
        private GameObject guildInformationButton;
        [SerializeField]
        private GameObject invitationApprovalButton;
        [SerializeField]
        private GameObject invitationDenyButton;

		[SerializeField]
		private GuildRankType guildRankType;

        /// <summary>
        /// 初期化.
        /// </summary>
        public void Initialize(GuildInvitedToGuildModel guildInvitedToGuildModel)
        {
            // The info button gets only the guild's data id, while the approve and deny buttons
            // get the whole invitation model.
            guildInformationButton.GetComponent<GuildInformationButton>().SetData(guildInvitedToGuildModel.GuildInvitedToGuildDataModel.GuildDataId);
            invitationApprovalButton.GetComponent<GuildInvitationApprovalButton>().SetGuildInvitedToGuildModel(guildInvitedToGuildModel);
            invitationDenyButton.GetComponent<GuildInvitationDenyButton>().SetGuildInvitedToGuildModel(guildInvitedToGuildModel);

            // ギルドマスターの画像を変更.
            jobParts.SetGuildMasterView();
            jobParts.SetImage(guildInvitedToGuildModel.GetMasterCharacterModel());

			// The rank type view gets the raw GuildRank value from the invitation data.
			guildRankType.Initialize(guildInvitedToGuildModel.GuildInvitedToGuildDataModel.GuildRank);
        }

        /// <summary>
        /// ギルド名を表示.
        /// </summary>
        public void SetGuildNameView(string guildNameValueString, int guildRankNum)
        {
            guildNameValueText.text = guildNameValueString;
        }

        /// <summary>
        /// ギルド情報を表示.
        /// </summary>
        public void SetGuildInfomationView(int guildLevelNum,
                                    string guildMasterValueString,
                                    int guildRankNumValueNum,
                                    int guildMemberValueNum,
                                    string guildCommentValueString,
                                    int maxMember)
        {
            guildLevelValueText.text = "Lv." + guildLevelNum.ToString();
            guildMasterValueText.text = guildMasterValueString;
            // A rank of zero or less shows "-"; otherwise the number gets group separators, so
            // 1234 becomes "第1,234名".
            guildRankNumValueText.text = guildRankNumValueNum <= 0 ? "-" : string.Format("第{0:#,0}名", guildRankNumValueNum);
            // Members over maximum, e.g. 12 and 30, read "12/30", both with group separators.
            guildMemberValueText.text = string.Format("{0:#,0}/{1:#,0}", guildMemberValueNum, maxMember);
            guildCommentValueText.text = guildCommentValueString;
        }
    }
}
