/*
 * Sets one reward icon to bronze, silver or gold from a rank value of 1, 2 or 3.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    public class QuestBattleRewardItemView : MonoBehaviour
    {
        [SerializeField] private Image rewardImage;
        [SerializeField] private Sprite rewardGold;
        [SerializeField] private Sprite rewardSilver;
        [SerializeField] private Sprite rewardBronze;
        
        public void SetRewardSprite(int rewardValue)
        {
            // Any other value leaves the current sprite untouched, so the image keeps whatever it
            // showed before.
            switch (rewardValue)
            {
                case 1:
                    rewardImage.sprite = rewardBronze;
                    break;
                case 2:
                    rewardImage.sprite = rewardSilver;
                    break;
                case 3:
                    rewardImage.sprite = rewardGold;
                    break;
            }
        }
    }
}
