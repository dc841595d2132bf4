/*
 * Rebuilds the guild's join request list and updates its count header and empty-state view.
 * Initialize destroys the previous rows and instantiates one row per request under the list
 * container. Each row gets its user information filled in, and the request is passed to
 * JoinRequestList for the approve and deny buttons. The header compares the request count with
 * GuildConfigModel.GuildJoinRequestNum.
 */
using Alice.Model.Guild;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class JoinRequestListParts : MonoBehaviour {
        [SerializeField] private GameObject joinRequestViewList;
        [SerializeField] private List<GameObject> joinRequestList;
        [SerializeField] private GameObject joinRequestNoMatched;
        [SerializeField] private Text joinRequestListNumValueText;
        [SerializeField] private GameObject joinRequestListPrefab;
        
        private string normalTextColor = "#E0D8CB";
        private string alertTextColor = "#B42F00";
        private string textColor; 
        public void Initialize(GuildModel guildModel,List<GuildJoinRequestModel> guildJoinRequestModelList){
            //前回のデータをリセット。
            this.Clear();
            //リストに追加
            foreach(GuildJoinRequestModel guildJoinRequestModel in guildJoinRequestModelList){
                // Rows are added in the order of the given list.
                this.AddListItem(guildJoinRequestModel);
            }
            //参加申請管理画面の上部分は固定。
			SetJoinRequestListListView(guildJoinRequestModelList.Count,guildModel.GuildConfigModel.GuildJoinRequestNum);
            bool isMatched = guildJoinRequestModelList.Count > 0;
            this.SetJoinRequestNoMatchedNoMatchedNoMatcheView(isMatched);
        }
        /// <summary>
        /// リスト初期化
        /// </summary>
        private void Clear(){
            joinRequestList.ForEach((prefab) => {
                DestroyImmediate(prefab);
            });
            joinRequestList.Clear();
        }
        /// <summary>
        /// リスト追加
        /// </summary>
        void AddListItem(GuildJoinRequestModel guildJoinRequestModel) {
            GameObject listItem = Instantiate(joinRequestListPrefab, Vector3.zero, Quaternion.identity);
            listItem.transform.SetParent(joinRequestViewList.transform, false);
            // Each new row is tracked so that the next Clear can destroy it.
            joinRequestList.Add(listItem);
            GuildJoinRequestDataModel guildJoinRequestDataModel =  guildJoinRequestModel.GuildJoinRequestDataModel;
            // The prefab must carry both a GuildUserInformation and a JoinRequestList component.
            // The name, level, total power and last login time come from the request's data model.
            listItem.GetComponent<GuildUserInformation>().SetGuildUserInformationView(guildJoinRequestDataModel.Name,guildJoinRequestDataModel.Level, guildJoinRequestDataModel.TotalPower,guildJoinRequestDataModel.RecentLoginTime);
            listItem.GetComponent<JoinRequestList>().Initialize(guildJoinRequestModel);
        }
        /// <summary>
        /// 参加申請管理の申請数を表示。
        /// </summary>
        /// <param name="joinRequestListNum">現在の申請人数。</param>
        /// <param name="joinRequestListMaxNum">最大の申請人数。</param>
        public void SetJoinRequestListListView(int joinRequestListNum, int joinRequestListMaxNum){
            // Only a count equal to the limit is shown in the alert color; for example 10 of 10 is
            // alerted, while 9 of 10 is not.
            if (joinRequestListNum == joinRequestListMaxNum) { 
				textColor = alertTextColor;
			} else if (joinRequestListNum != joinRequestListMaxNum) { 
				textColor = normalTextColor;
			}
            joinRequestListNumValueText.text = "<color="+textColor+">" +joinRequestListNum + "</color>/" + joinRequestListMaxNum;
            
        }
        /// <summary>
        /// With no requests the no-match object is shown and the list hidden; with any request it
        /// is the reverse.
        /// </summary>
        public void SetJoinRequestNoMatchedNoMatchedNoMatcheView(bool isMatched){
            joinRequestNoMatched.SetActive(!isMatched);
            joinRequestViewList.SetActive(isMatched);
        }
    }
}
