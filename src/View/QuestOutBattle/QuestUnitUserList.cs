/*
 * Shows the user rows of a quest result and the friend medal message. Initialize fills one slot
 * per friend in order and hides the slots left over. It then shows the medal text only when the
 * result says a friend or guild member took part. UpdateRelationship later refreshes the
 * relationship display of each row whose stored user id matches the given friend.
 */
using System.Linq;
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitUserList : MonoBehaviour
    {
        [SerializeField] private GameObject[] questUnitUserList;
        
        [SerializeField] private GameObject questResultRewardValueText;

        public void Initialize(QuestResultModel questResultModel)
        {
            for (var i = 0; i < questUnitUserList.Length; i++)
            {
                // A null or empty list hides every slot. With 2 friends and 4 slots, slots 0 and 1
                // are filled and slots 2 and 3 are hidden.
                if (questResultModel.FriendModelList.IsNullOrEmpty() ||
                    questResultModel.FriendModelList.Count() <= i)
                {
                    questUnitUserList[i].SetActive(false);
                    continue;
                }

                var questFriendModel = questResultModel.FriendModelList.ElementAt(i);
                
                questUnitUserList[i].GetComponent<QuestUnitUser>().Initialize(questFriendModel);
                
                questUnitUserList[i].SetActive(true);
            }

            if (questResultModel.QuestResultDataModel.HasPlayedWithFriendOrGuildMember)
            {
                SetFriendMedalText(questResultModel.MedalNum, questResultModel.QuestResultDataModel.HasReachedMaxMedalNumLimit);
                questResultRewardValueText.SetActive(true);
            }
            else
            {
                questResultRewardValueText.SetActive(false);
            }
        }

        /// <summary>
        /// A positive medal count takes precedence over the limit flag. With zero medals and the
        /// limit reached, the not-received text appears; otherwise the text is cleared.
        /// </summary>
        public void SetFriendMedalText(int medalNum, bool hasReachedMaxMedalNumLimit)
        {
            if (medalNum > 0)
            {
                questResultRewardValueText.GetComponent<Text>().text = Config.QuestOutBattleDefine.friendMedalTextWhenGetMedal;
            }
            else if (hasReachedMaxMedalNumLimit)
            {
                questResultRewardValueText.GetComponent<Text>().text = Config.QuestOutBattleDefine.friendMedalTextWhenNotGetMedal;
            }
            else
            {
                questResultRewardValueText.GetComponent<Text>().text = string.Empty;
            }
        }

        public void UpdateRelationship(QuestFriendModel questFriendModel)
        {
            for (var i = 0; i < questUnitUserList.Length; i++)
            {
                var questUnitUser = questUnitUserList[i].GetComponent<QuestUnitUser>();
                var friendData = questFriendModel.QuestFriendDataModel;
                
                // Matching is by UserId only, so every slot holding that user is updated.
                if (questUnitUser.UserId != friendData.UserId)
                {
                    continue;
                }

                questUnitUser.SetRelationship(friendData.RelationshipType);
            }
        }
    }
}
