/*
 * Displays one reward card by copying three sprites, a name, two defence numbers and a description
 * into the serialized Image and Text fields through a single setter. Invalid input is rejected as
 * a whole, so either every field is updated or none is.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageRoundRewardCardParts : MonoBehaviour
    {
        // キャラクター
        [SerializeField] private Image rewardCardImage;

        // 報酬カードレアリティ
        [SerializeField] private Image rewardCardRarityImage;

        // 報酬カード属性
        [SerializeField] private Image rewardCardAttributeImage;

        // 報酬カード名
        [SerializeField] private Text rewardCardNameValueText;

        // 防御力Value
        [SerializeField] private Text defenceValueText;

        // 魔法防御力Value
        [SerializeField] private Text magicDefenceValueText;

        // 説明文Value
        [SerializeField] private Text rewardCardDescriptionValueText;

        public void SetQuestStageRoundRewardCardPartsView(
            Sprite rewardCardImageSprite,
            Sprite rewardCardRarityImageSprite,
            Sprite rewardCardAttributeImageSprite,
            string rewardCardNameValueString,
            int defenceValueNum,
            int magicDefenceValueNum,
            string rewardCardDescriptionValueString)
        {
            // Only the name, the description and the two numbers are validated. A negative number
            // counts as missing. The sprites are not checked, so a null sprite is assigned as it
            // is.
            if (string.IsNullOrEmpty(rewardCardNameValueString)
                || defenceValueNum < 0
                || magicDefenceValueNum < 0
                || string.IsNullOrEmpty(rewardCardDescriptionValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            rewardCardImage.sprite = rewardCardImageSprite;

            rewardCardRarityImage.sprite = rewardCardRarityImageSprite;

            rewardCardAttributeImage.sprite = rewardCardAttributeImageSprite;

            rewardCardNameValueText.text = rewardCardNameValueString;

            // Default int formatting gives plain digits, so 1500 is shown as "1500" with no
            // grouping and no unit.
            defenceValueText.text = defenceValueNum.ToString();

            magicDefenceValueText.text = magicDefenceValueNum.ToString();

            rewardCardDescriptionValueText.text = rewardCardDescriptionValueString;
        }
    }
}
