/*
 * Displays one reward item's image, name and description, all set by one method. That method
 * changes no field if the name or the description is null or empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageRoundRewardItemParts : MonoBehaviour
    {
        // 報酬アイテム画像
        [SerializeField] private Image rewardItemImage;

        // 報酬アイテム名
        [SerializeField] private Text rewardItemNameValueText;

        // 説明文Value
        [SerializeField] private Text rewardItemDescriptionValueText;

        public void SetQuestStageRoundRewardItemPartsView(
            Sprite rewardItemImageSprite,
            string rewardItemNameValueString,
            string rewardItemDescriptionValueString)
        {
            // The sprite is not validated, so a null sprite still reaches the Image whenever both
            // strings are present.
            if (string.IsNullOrEmpty(rewardItemNameValueString)
                || string.IsNullOrEmpty(rewardItemDescriptionValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            rewardItemImage.sprite = rewardItemImageSprite;

            rewardItemNameValueText.text = rewardItemNameValueString;

            rewardItemDescriptionValueText.text = rewardItemDescriptionValueString;
        }
    }
}
