/*
 * Fills one user row of a quest result from a QuestFriendModel. Initialize stores the user id and
 * hands it to the follow and block-release buttons. It then sets the name, rank, relationship,
 * total power and player badge in turn. SetRelationship is public so the row can be refreshed on
 * its own when the relationship changes; it shows one relationship marker and chooses which of the
 * two buttons is visible.
 */
using Alice.Model.QuestOutBattle;
using Alice.View.Deck;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitUser : MonoBehaviour
    {
        [SerializeField] private JobParts jobParts;
        [SerializeField] private Text friendUserNameValueText;
        [SerializeField] private Text friendUserRankValueText;
        [SerializeField] private GameObject[] relationshipList;
        [SerializeField] private Text totalPowerValueText;
        [SerializeField] private GameObject followButton;
        [SerializeField] private GameObject blockReleaseButton;
        [SerializeField] private GameObject questResultFriendBatchImage;

        /// <summary>
        /// Kept so a list can find this row again by user id when a relationship update arrives.
        /// </summary>
        public int UserId { get; private set; }
        
        public void Initialize(QuestFriendModel questFriendModel)
        {
            var friendData = questFriendModel.QuestFriendDataModel;
            
            UserId = friendData.UserId;
            
            jobParts.SetQuestJoinView(questFriendModel);
            SetUserName(friendData.Name);
            SetRank(friendData.Level);
            SetRelationship(friendData.RelationshipType);
            SetTotalPower(friendData.TotalPower);
            // Both buttons get the id up front, even though SetRelationship shows at most one of
            // them.
            followButton.GetComponent<QuestFriendFollowButton>().SetUserId(friendData.UserId);
            blockReleaseButton.GetComponent<QuestFriendReleaseButton>().SetUserId(friendData.UserId);
            SetFriendBatch(questFriendModel);
        }

        private void SetUserName(string friendUserNameValueString)
        {
            friendUserNameValueText.text = friendUserNameValueString;
        }

        private void SetRank(int friendUserRankValueNum)
        {
            // Values of 100 and above use thousands grouping, e.g. 1234 becomes "Rank.1,234".
            // Smaller values are padded with spaces instead: 7 gives "Rank. 7 " and 42 gives
            // "Rank. 42".
            var friendUserRankValueString = friendUserRankValueNum.ToString("#,0");
            if (friendUserRankValueNum < 10)
            {
                friendUserRankValueString = " " + friendUserRankValueNum + " ";
            }
            else if (friendUserRankValueNum < 100)
            {
                friendUserRankValueString = " " + friendUserRankValueNum;
            }
            
            friendUserRankValueText.text = "Rank." + friendUserRankValueString;
        }

        public void SetRelationship(Model.RelationShip.RelationShipStatusEnum relationship)
        {
            // All markers are hidden first, so only the one matching the current status stays
            // visible after a refresh.
            foreach (var relationshipTypeList in relationshipList)
            {
                relationshipTypeList.SetActive(false);
            }

            // Friend and Follow show the block-release button, while None and Followed show the
            // follow button. Indices 0 to 3 of relationshipList must line up with these four
            // cases. Any other status hides both buttons and leaves every marker hidden.
            switch (relationship)
            {
                case Model.RelationShip.RelationShipStatusEnum.Friend:    // 相互フォロー
                    relationshipList[0].SetActive(true);
                    
                    followButton.SetActive(false);
                    blockReleaseButton.SetActive(true);
                    break;
                case Model.RelationShip.RelationShipStatusEnum.Follow:    // フォロー
                    relationshipList[1].SetActive(true);
                    
                    followButton.SetActive(false);
                    blockReleaseButton.SetActive(true);
                    break;
                case Model.RelationShip.RelationShipStatusEnum.None:    // フォロー（未フォロー）
                    relationshipList[2].SetActive(true);
                    
                    followButton.SetActive(true);
                    blockReleaseButton.SetActive(false);
                    break;
                case Model.RelationShip.RelationShipStatusEnum.Followed:    // フォロー中
                    relationshipList[3].SetActive(true);
                    
                    followButton.SetActive(true);
                    blockReleaseButton.SetActive(false);
                    break;
                default:
                    relationshipList[2].SetActive(false);
                    
                    followButton.SetActive(false);
                    blockReleaseButton.SetActive(false);
                    break;
            }
        }

        private void SetTotalPower(int totalPowerValueNum)
        {
            // Grouped with the current culture's separator, e.g. 1234567 shows as "1,234,567"
            // under a culture that uses commas.
            var totalPowerValueString = totalPowerValueNum.ToString("#,0");
            
            totalPowerValueText.text = totalPowerValueString;
        }

        private void SetFriendBatch(QuestFriendModel questFriendModel)
        {
            // プレイヤーの場合はバッジを表示
            var isActive = questFriendModel.QuestFriendDataModel.UserType ==
                           QuestFriendDataModel.QuestUserType.Player;
            questResultFriendBatchImage.SetActive(isActive);
        }
    }
}
