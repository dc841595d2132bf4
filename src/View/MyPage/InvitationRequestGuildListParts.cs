/*
 * Rebuilds the guild invitation list from an InvitationRequestModel. Initialize first destroys the
 * entries made by the previous call. It then instantiates one prefab per invited guild under the
 * list container and fills it through its InvitationRequestGuild component. Finally it shows the
 * invitation count against the configured maximum, in an alert color when the two are equal.
 */
using Alice.Model.Config;
using Alice.Model.Guild;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MyPage
{
    /// <summary>
    /// ギルド承認依頼画面ギルド一覧クラス.
    /// </summary>
    public class InvitationRequestGuildListParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject invitationRequestGuildViewList;
        [SerializeField]
        private List<GameObject> invitationRequestGuildList;
        [SerializeField]
        private Text invitationRequestCountNumValueText;

        [SerializeField]
        private GameObject invitationRequestGuildPrefab;

        /// <summary>
        /// Holds the color chosen by the last count update, inserted into a rich text color tag.
        /// </summary>
        private string textColor;
        private string normalTextColor = "#E0D8CB";
        private string alertTextColor = "#B42F00";

        /// <summary>
        /// ギルド承認依頼画面を初期化するメソッド.
        /// </summary>
        public void Initialize(InvitationRequestModel invitationRequestModel)
        {
            ClearList();
            foreach (GuildInvitedToGuildModel guildInvitedToGuildModel in invitationRequestModel.GuildInvitedToGuildList)
            {
                AddListItem(guildInvitedToGuildModel, invitationRequestModel.GuildConfigModel);
            }

            // The count is the number of invitations listed, compared with
            // UserInvitationRequestNum.
            SetInvitationRequestCountNumValueTextView(invitationRequestModel.GuildInvitedToGuildList.Count, invitationRequestModel.GuildConfigModel.UserInvitationRequestNum);

        }

        /// <summary>
        /// リストを空にする.
        /// </summary>
        private void ClearList()
        {
            // DestroyImmediate removes old entries at once instead of at frame end, so they are
            // gone before new ones are parented to the same container.
            invitationRequestGuildList.ForEach((prefab) => DestroyImmediate(prefab));
            invitationRequestGuildList.Clear();
        }

        /// <summary>
        /// リストにギルドパーツの追加.
        /// </summary>
        private void AddListItem(GuildInvitedToGuildModel guildInvitedToGuildModel, GuildConfigModel guildConfigModel)
        {
            GameObject invitationRequestGuild = Instantiate(invitationRequestGuildPrefab, Vector3.zero, Quaternion.identity);
            // Passing false keeps the prefab's local position, rotation and scale relative to the
            // container rather than its world placement.
            invitationRequestGuild.transform.SetParent(invitationRequestGuildViewList.transform, false);
            invitationRequestGuildList.Add(invitationRequestGuild);

            invitationRequestGuild.GetComponent<InvitationRequestGuild>().Initialize(guildInvitedToGuildModel);

            GuildInvitedToGuildDataModel guildInvitedToGuildDataModel = guildInvitedToGuildModel.GuildInvitedToGuildDataModel;
            // The rank is converted through the config's ReverseRankIndex before it reaches
            // SetGuildNameView.
            int guildConfigModelIndexNum = guildConfigModel.ReverseRankIndex(guildInvitedToGuildDataModel.GuildRank);
            invitationRequestGuild.GetComponent<InvitationRequestGuild>().SetGuildNameView(guildInvitedToGuildDataModel.GuildName, guildConfigModelIndexNum);
            // The member maximum comes from the config's MaxGuildDataNum, not from the guild's own
            // data.
            invitationRequestGuild.GetComponent<InvitationRequestGuild>().SetGuildInfomationView(guildInvitedToGuildDataModel.GuildLevel, guildInvitedToGuildDataModel.MasterName, guildInvitedToGuildDataModel.Ranking, guildInvitedToGuildDataModel.JoinMember, guildInvitedToGuildDataModel.SubscriptionComment, guildConfigModel.MaxGuildDataNum);
        }

        /// <summary>
        /// ギルド承認依頼画面ギルド申請数の表示.
        /// </summary>
        public void SetInvitationRequestCountNumValueTextView(int invitationRequestCountNum, int invitationRequestMaxNum)
        {
            // 申請数がMAX数の場合は赤色,それ以外は通常色.
            if(invitationRequestCountNum == invitationRequestMaxNum)
            {
                textColor = alertTextColor;
            }
            else if (invitationRequestCountNum != invitationRequestMaxNum)
            {
                textColor = normalTextColor;
            }
            // For 5 of 5 this yields "<color=#B42F00>5</color>/5", so only the count is colored;
            // for 3 of 5 the normal color is used.
            invitationRequestCountNumValueText.text = "<color=" + textColor + ">" + invitationRequestCountNum + "</color>" + "/" + invitationRequestMaxNum;
        }
    }
}
