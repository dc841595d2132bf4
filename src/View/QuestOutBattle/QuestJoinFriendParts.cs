/*
 * Initialize keeps the friend model and fills the row from its data model. QuestFriendSelectList
 * compares that model by reference to find this row. The select button gets the same model, and
 * the selected mark follows HasSetJoinFriend. Calling Initialize again with the updated model
 * refreshes the mark. The name, rank and power texts are not null-checked, so they must be
 * assigned.
 */
using Alice.Model.QuestOutBattle;
using Alice.View.Deck;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// One row of the join-friend list: job, name, rank, total power, and the select button with
    /// its selected mark.
    /// </summary>
    public class QuestJoinFriendParts : MonoBehaviour
    {
        [SerializeField] private JobParts jobParts;
        [SerializeField] private Text friendUserNameValueText;
        [SerializeField] private Text friendUserRankValueText;
        [SerializeField] private Text totalPowerValueText;
        [SerializeField] private QuestSelectJoinFriendButton questSelectJoinFriendButton;
        [SerializeField] private GameObject selectedImage;

        public QuestFriendModel QuestFriendModel { get; private set; }

        public void Initialize(QuestFriendModel questFriendModel)
        {
            QuestFriendModel = questFriendModel;
            var friendData = questFriendModel.QuestFriendDataModel;
            if (jobParts != null)
            {
                jobParts.SetQuestJoinView(questFriendModel);
            }
            friendUserNameValueText.text = friendData.Name;
            // The format "#,0" groups thousands and drops decimals. Level 1234 shows as Rank.1,234
            // and power 98765 as 98,765 under a culture that uses commas.
            friendUserRankValueText.text = "Rank." + friendData.Level.ToString("#,0");
            totalPowerValueText.text = friendData.TotalPower.ToString("#,0");
            if (questSelectJoinFriendButton != null)
            {
                questSelectJoinFriendButton.Set(questFriendModel);
            }
            if (selectedImage != null)
            {
                selectedImage.SetActive(questFriendModel.HasSetJoinFriend);
            }
        }
    }
}
