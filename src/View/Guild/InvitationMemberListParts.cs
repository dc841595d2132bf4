/*
 * Rebuilds the guild invitation search results, then updates the result count header and the
 * empty-state view. Each call destroys the rows from the previous call. It then instantiates one
 * InvitationMemberList row per model under the list container and fills it with the invite button
 * shown. The header compares the result count with GuildConfigModel.GuildInvitationSearch, and an
 * empty result swaps the list container for the no-match object.
 */
using Alice.Model.Guild;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class InvitationMemberListParts : MonoBehaviour {
        [SerializeField] private GameObject invitationMemberViewList;
        [SerializeField] private List<GameObject> invitationMemberList;
        [SerializeField] private GameObject invitationMemberNoMatched;
        [SerializeField] private Text invitationMemberSearchResultValueText;
        [SerializeField] private GameObject invitationMemberListPrefab;
        private string normalTextColor = "#E0D8CB";
        private string alertTextColor = "#B42F00";
        private string textColor; 
        /// <summary>
        /// ギルド招待検索
        /// </summary>
        /// <param name="guildInvitationMemberList">検索画面に表示するリスト</param>
        public void Initialize(GuildModel guildModel,List<GuildInvitationMemberModel> guildInvitationMemberList){
            // Clearing first means repeated searches replace the shown rows instead of adding to
            // them.
            this.ClearList();
            foreach(GuildInvitationMemberModel guildInvitationMemberModel in guildInvitationMemberList){
                this.AddListItem(guildInvitationMemberModel);
            }
            SetGuildRoleMemberListView(guildInvitationMemberList.Count,guildModel.GuildConfigModel.GuildInvitationSearch);
            bool isMatched = guildInvitationMemberList.Count > 0;
            this.SetInvitationMemberNoMatchedNoMatcheView(isMatched);
        }
        private void ClearList(){
            // Each tracked row is destroyed immediately and the tracking list is emptied, so the
            // next search starts from zero rows.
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
            // False shows the invite button and hides the cancel button for every search result
            // row.
            listItem.GetComponent<InvitationMemberList>().SetInvitationButtonView(false);
            listItem.GetComponent<InvitationMemberList>().SetUserNameView(guildInvitationMemberDataModel.Name,guildInvitationMemberDataModel.Level,guildInvitationMemberDataModel.GvgTotalCount);
            listItem.GetComponent<InvitationMemberList>().SetSubScriptionConfigurationView(guildInvitationMemberDataModel.GuildName,guildInvitationMemberModel.GetActionTypeTextList(),guildInvitationMemberDataModel.TotalPower,guildInvitationMemberModel.JoinTypeText);
        }
        /// <summary>
        /// ギルドのメンバーリスト人数を表示。
        /// </summary>
        /// <param name="invitationMemberSearchResultNum">検索した時の招待リストの人数</param>
        public void SetGuildRoleMemberListView(int invitationMemberSearchResultNum, int invitationMemberSearchResultMaxNum){
            // The alert color is chosen only when the count equals the limit exactly; with a limit
            // of 20, a count of 20 is alerted while 19 or 21 are not.
            if (invitationMemberSearchResultNum == invitationMemberSearchResultMaxNum) {
				textColor = alertTextColor;
			} else if (invitationMemberSearchResultNum != invitationMemberSearchResultMaxNum) {
				textColor = normalTextColor;
			}
            // Only the count is colored; for example 5 results against a limit of 20 give
            // "<color=#E0D8CB>5</color>/20".
            invitationMemberSearchResultValueText.text = "<color="+textColor+">" +invitationMemberSearchResultNum + "</color>/" + invitationMemberSearchResultMaxNum;
        }
        /// <summary>
        /// Exactly one of the list container and the no-match object is active after this call.
        /// </summary>
        public void SetInvitationMemberNoMatchedNoMatcheView(bool isMatched){
            invitationMemberNoMatched.SetActive(!isMatched);
            invitationMemberViewList.SetActive(isMatched);
        }
    }
}
