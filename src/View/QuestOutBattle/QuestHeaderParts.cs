/*
 * SetUserInfo writes the rank from the user's level and refreshes the stamina gauge; it does
 * nothing for a null user. SetBoostItem hands each of the three boost models to its own display.
 * Every part is null-checked, so an unassigned one is skipped.
 */
using Alice.Model.Item;
using Alice.Model.User;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Header of the quest screens: the player's rank and stamina gauge, and the exp, gold and drop
    /// boosts.
    /// </summary>
    public class QuestHeaderParts : MonoBehaviour
    {
        [SerializeField] private UserRank userRank;
        [SerializeField] private StaminaGauge staminaGauge;
        [SerializeField] private QuestBoost expBoost;
        [SerializeField] private QuestBoost goldBoost;
        [SerializeField] private QuestBoost dropBoost;

        public void SetUserInfo(UserModel userModel)
        {
            if (userModel == null)
            {
                return;
            }
            if (userRank != null)
            {
                userRank.SetUserRankValueView(userModel.Level);
            }
            if (staminaGauge != null)
            {
                // The gauge is given no value from userModel.
                staminaGauge.SetStaminaPercentGaugeBar();
            }
        }

        public void SetBoostItem(BoostItemModel expBoostModel, BoostItemModel goldBoostModel, BoostItemModel dropBoostModel)
        {
            if (expBoost != null)
            {
                // Models are passed on as given, including null; what a null boost shows is up to
                // SetIsQuestBoostView.
                expBoost.SetIsQuestBoostView(expBoostModel);
            }
            if (goldBoost != null)
            {
                goldBoost.SetIsQuestBoostView(goldBoostModel);
            }
            if (dropBoost != null)
            {
                dropBoost.SetIsQuestBoostView(dropBoostModel);
            }
        }
    }
}
