/*
 * Rebuilds the list of users this guild has already invited, then updates the count header and the
 * empty-state view. Initialize first destroys the rows made by the previous call. It then
 * instantiates one InvitationMemberList row per model under the list container and fills it with
 * the cancel button shown. The header compares the invited count with
 * GuildConfigModel.GuildInvitationNum. Exactly one of the list container and the no-match object
 * is left active.
 */
using Alice.Model.Guild;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class InvitationInListParts : MonoBehaviour {
        [SerializeField] private GameObject invitationMemberViewList;
        [SerializeField] private Text invitationInListNumValueText;
        private string normalTextColor = "#E0D8CB";
        private string alertTextColor = "#B42F00";
        private string textColor; 
        [SerializeField] private List<GameObject> invitationMemberList;
        [SerializeField] private GameObject invitationMemberNoMatched;
        [SerializeField] private GameObject invitationMemberListPrefab;
        public void Initialize(GuildModel guildModel,List<GuildInvitationMemberModel> guildInvitationMemberList) {
            // The rows from an earlier call are destroyed first, so calling Initialize again
            // replaces the list instead of appending to it.
            this.ClearList();
			foreach(GuildInvitationMemberModel guildInvitationMemberModel in guildInvitationMemberList){
                this.AddListItem(guildInvitationMemberModel);
            }
			SetInvitationInListView(guildInvitationMemberList.Count,guildModel.GuildConfigModel.GuildInvitationNum);
            bool isMatched = guildInvitationMemberList.Count > 0;
            this.SetInvitationMemberNoMatchedNoMatcheView(isMatched);
        }
        private void ClearList(){
            // DestroyImmediate removes each row in the same frame, and the tracking list is then
            // emptied so the next call starts from zero rows.
            invitationMemberList.ForEach((prefab) => {
                DestroyImmediate(prefab);
            });
            invitationMemberList.Clear();
        }
        void AddListItem(GuildInvitationMemberModel guildInvitationMemberModel) {
            GameObject listItem = Instantiate(invitationMemberListPrefab, Vector3.zero, Quaternion.identity);
            listItem.transform.SetParent(invitationMemberViewList.transform, false);
            invitationMemberList.Add(listItem);
            GuildInvitationMemberDataModel guildInvitationMemberDataModel =  guildInvitationMemberModel.GuildInvitationMemberDataModel;
            listItem.GetComponent<InvitationMemberList>().Initialize(guildInvitationMemberModel);
            // True shows the cancel button and hides the invite button for every row in this list.
            listItem.GetComponent<InvitationMemberList>().SetInvitationButtonView(true);
            listItem.GetComponent<InvitationMemberList>().SetUserNameView(guildInvitationMemberDataModel.Name,guildInvitationMemberDataModel.Level,guildInvitationMemberDataModel.GvgTotalCount);
            listItem.GetComponent<InvitationMemberList>().SetSubScriptionConfigurationView(guildInvitationMemberDataModel.GuildName,guildInvitationMemberModel.GetActionTypeTextList(),guildInvitationMemberDataModel.TotalPower,guildInvitationMemberModel.JoinTypeText);
        }
        /// <summary>
        /// ギルドの招待した人数を表示。
        /// </summary>
        /// <param name="invitationInListNum">現在の招待を送っているユーザー数</param>
        /// <param name="invitationInListMaxNum">最大の招待人数</param>
        public void SetInvitationInListView(int invitationInListNum, int invitationInListMaxNum){ 
            // Only an exact match with the maximum picks the alert color; for example 30 of 30 is
            // alerted, while 29 of 30 uses the normal color.
            if (invitationInListNum == invitationInListMaxNum) { 
				textColor = alertTextColor;
			} else if (invitationInListNum != invitationInListMaxNum) { 
				textColor = normalTextColor;
			}
            // Only the current count is wrapped in a rich-text color tag, so 30 of 30 becomes
            // "<color=#B42F00>30</color>/30".
            invitationInListNumValueText.text = "<color="+textColor+">" +invitationInListNum + "</color>/" + invitationInListMaxNum;
            
        }
        /// <summary>
        /// An empty result shows the no-match object and hides the list container, and a non-empty
        /// result does the reverse.
        /// </summary>
        public void SetInvitationMemberNoMatchedNoMatcheView(bool isMatched){
            invitationMemberNoMatched.SetActive(!isMatched);
            invitationMemberViewList.SetActive(isMatched);
        }
    }
}
