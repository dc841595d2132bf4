/*
 * Shows a stage-round reward as either a card or an item by toggling two child views, and it feeds
 * data to both of them. The serialized sprites under the 仮 header and some fixed strings make up a
 * sample that Initialize fills in. Start applies that sample only when no caller has set data
 * first. The isViewSet flag is the shared state: any call to the full setter marks the view as
 * set, so a later Start leaves it unchanged.
 */
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageRoundRewardParts : MonoBehaviour
    {
        [SerializeField] private QuestStageRoundRewardCardParts questStageRoundRewardCardParts;

        [SerializeField] private QuestStageRoundRewardItemParts questStageRoundRewardItemParts;

        [Header("仮")]
        [SerializeField] private Sprite rewardCardImageSprite;

        [SerializeField] private Sprite rewardCardRarityImageSprite;

        [SerializeField] private Sprite rewardCardAttributeImageSprite;

        [SerializeField] private Sprite rewardItemImageSprite;

        private bool isViewSet;

        /// <summary>
        /// Fills the view with sample values when the object starts, unless real data has already
        /// been set.
        /// </summary>
        private void Start()
        {
            if (!isViewSet)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Always passes the card type, so the sample shows the card view and hides the item view.
        /// The item sample strings are still written into the hidden item view.
        /// </summary>
        public void Initialize()
        {
            SetQuestStageRoundRewardPartsView(
                (int)QuestStageRoundRewardPartsType.Card,
                rewardCardImageSprite,
                rewardCardRarityImageSprite,
                rewardCardAttributeImageSprite,
                "防具",
                100,
                100,
                "防具說明",
                rewardItemImageSprite,
                "道具名稱",
                "道具說明");
        }

        /// <summary>
        /// Both child setters run on every call whatever the type, so data for the unused type must
        /// still pass that view's checks. If it fails, that view logs an error and keeps its old
        /// contents. A rewardType that equals neither enum value hides both views.
        /// </summary>
        public void SetQuestStageRoundRewardPartsView(
            int rewardType, // 0ならカード、1ならアイテム
            Sprite rewardCardImageSprite,
            Sprite rewardCardRarityImageSprite,
            Sprite rewardCardAttributeImageSprite,
            string rewardCardNameValueString,
            int defenceValueNum,
            int magicDefenceValueNum,
            string rewardCardDescriptionValueString,
            Sprite rewardItemImageSprite,
            string rewardItemNameValueString,
            string rewardItemDescriptionValueString)
        {
            isViewSet = true;
            questStageRoundRewardCardParts.gameObject.SetActive(rewardType == (int)QuestStageRoundRewardPartsType.Card);
            questStageRoundRewardItemParts.gameObject.SetActive(rewardType == (int)QuestStageRoundRewardPartsType.Item);

            questStageRoundRewardCardParts.SetQuestStageRoundRewardCardPartsView(
                rewardCardImageSprite,
                rewardCardRarityImageSprite,
                rewardCardAttributeImageSprite,
                rewardCardNameValueString,
                defenceValueNum,
                magicDefenceValueNum,
                rewardCardDescriptionValueString);

            questStageRoundRewardItemParts.SetQuestStageRoundRewardItemPartsView(
                rewardItemImageSprite,
                rewardItemNameValueString,
                rewardItemDescriptionValueString);
        }
    }
}
