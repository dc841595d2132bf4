/*
 * Fills one row of a guild invitation list with a user's name, rank, battle count, guild, activity
 * types, power and join type. Initialize hands the same member model to both the invite and cancel
 * buttons and sets up the job portrait. SetInvitationButtonView then decides which of the two
 * buttons is visible.
 */
using Alice.Model.Guild;
using Alice.View.Deck;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class InvitationMemberList : MonoBehaviour {
        [SerializeField] private Text userNameValueText;
        [SerializeField] private Text userLevelValueText;
        [SerializeField] private Text gvgParticipateCountValueText;
        [SerializeField] private Text guildNameValueText;
        [SerializeField] private Text actionValueText;
        [SerializeField] private Text gvgPowerValueText;
        [SerializeField] private Text gvgJoinValueText;
        [SerializeField] private JobParts jobParts;
        [SerializeField] private GameObject invitationButton;
        [SerializeField] private GameObject invitationCancelButton;
        public void Initialize(GuildInvitationMemberModel guildInvitationMemberModel){
            // Both buttons receive the model because either one may be shown, depending on the
            // later SetInvitationButtonView call.
            this.invitationButton.GetComponent<GuildInvitationButton>().SetGuildInvitationMemberModel(guildInvitationMemberModel);
            this.invitationCancelButton.GetComponent<GuildInvitationCancelButton>().SetGuildInvitationMemberModel(guildInvitationMemberModel);
            jobParts.Initialize(guildInvitationMemberModel.GetCharacterModel(),false);
            jobParts.SetGuildMasterView();
        }
        public void SetUserNameView (string userNameValueString, int userLevelNum, int gvgParticipateNum){
            userNameValueText.text = userNameValueString;
            userLevelValueText.text = "Rank." + userLevelNum;
            // The custom format adds thousands separators and a suffix, so 1500 becomes "1,500戰"
            // and 0 becomes "0戰".
            gvgParticipateCountValueText.text = string.Format("{0:#,0}戰",gvgParticipateNum);
        }
        public void SetSubScriptionConfigurationView(string guildNameValueString, List<string> actionTypeTextList, int gvgPowerValueNum, string gvgJoinValueString){
            guildNameValueText.text = guildNameValueString;
            // Entries are joined with slashes, so ["A", "B"] gives "A/B" and an empty list gives
            // an empty string.
            actionValueText.text = string.Join("/", actionTypeTextList.ToArray());
            gvgPowerValueText.text = string.Format("{0:#,0}", gvgPowerValueNum) ;
            gvgJoinValueText.text = gvgJoinValueString;
        }
        /// <summary>
        /// ボタンの切り替え、ボタンを押せるかどうかを、招待中かどうかで判断する。
        /// </summary>
        /// <param name="isInvitationIn">招待中であれば、true。招待中でなければ、false</param>
        public void SetInvitationButtonView(bool isInvitationIn){
            // Exactly one of the two buttons is active at a time.
            this.invitationButton.SetActive(!isInvitationIn);
            this.invitationCancelButton.SetActive(isInvitationIn);
        }
    }
}
