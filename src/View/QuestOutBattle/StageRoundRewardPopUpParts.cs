/*
 * Shows one stage round reward as either a card panel or an item panel.
 * SetQuestStageRoundRewardPartsView picks the visible panel from the reward type, passes each
 * panel its values and marks the view as set. Initialize calls it with the inspector sprites and
 * fixed text. Start uses Initialize only when no data was set earlier.
 */
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class StageRoundRewardPopUpParts : PopupView
    {
        [SerializeField] private QuestStageRoundRewardCardParts questStageRoundRewardCardParts;
        
        [SerializeField] private QuestStageRoundRewardItemParts questStageRoundRewardItemParts;

        [Header("仮")]
        [SerializeField] private Sprite rewardCardImageSprite;
        
        [SerializeField] private Sprite rewardCardRarityImageSprite;
        
        [SerializeField] private Sprite rewardCardAttributeImageSprite;
        
        [SerializeField] private Sprite rewardItemImageSprite;
        
        /// <summary>
        /// Becomes true on any call of SetQuestStageRoundRewardPartsView, including the call from
        /// Initialize, so data set by a caller before Start is kept.
        /// </summary>
        private bool isViewSet;
        
        /// <summary>
        /// Start fills the popup with the placeholder sprites and text from the inspector, unless
        /// real data has already been set.
        /// </summary>
        private void Start()
        {
            if (!isViewSet)
            {
                Initialize();
            }
        }
        
        public void Initialize()
        {
            SetQuestStageRoundRewardPartsView(0,
                rewardCardImageSprite, rewardCardRarityImageSprite, rewardCardAttributeImageSprite, 
                "防具", 100, 100, "防具說明", 
                rewardItemImageSprite, "道具名稱", "道具說明");
        }
        
        /// <summary>
        /// 各報酬パーツを表示/非表示
        /// </summary>
        public void SetQuestStageRoundRewardPartsView(int rewardType, 
            Sprite rewardCardImageSprite, Sprite rewardCardRarityImageSprite, Sprite rewardCardAttributeImageSprite, string rewardCardNameValueString, 
            int defenceValueNum, int magicDefenceValueNum, string rewardCardDescriptionValueString, 
            Sprite rewardItemImageSprite, string rewardItemNameValueString,
            string rewardItemDescriptionValueString)
        {
            isViewSet = true;
            // Type 0 shows the card panel and type 1 the item panel; any other value hides both.
            // Both panels still receive their values either way, so the hidden one is filled too.
            questStageRoundRewardCardParts.gameObject.SetActive(rewardType == 0);
            
            questStageRoundRewardItemParts.gameObject.SetActive(rewardType == 1);

            questStageRoundRewardCardParts.SetQuestStageRoundRewardCardPartsView(
                rewardCardImageSprite, rewardCardRarityImageSprite, rewardCardAttributeImageSprite, rewardCardNameValueString,
                defenceValueNum, magicDefenceValueNum, rewardCardDescriptionValueString);

            questStageRoundRewardItemParts.SetQuestStageRoundRewardItemPartsView(
                rewardItemImageSprite, rewardItemNameValueString, rewardItemDescriptionValueString);
        }
    }
}
