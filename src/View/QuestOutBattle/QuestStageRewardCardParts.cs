/*
 * Shows a reward card in one of two panels: a protector panel with name, defence values and skill
 * description, or a material panel with name and description. Initialize hides both panels, looks
 * the card up by id and stops early for weapon and soul cards. Otherwise it starts the image load
 * and opens the panel that matches the card type. Card types outside the switch get the image load
 * but no panel.
 */
using Alice.AssetBundle.Card;
using Alice.AssetBundle.Common;
using Alice.Model.Card;
using Alice.Model.Skill;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageRewardCardParts : MonoBehaviour
    {
        [Header("防具")]
        [SerializeField]
        private GameObject protectorObject;
        [SerializeField]
        private Text rewardCardNameValueText;
        [SerializeField]
        private Text defenceValueText;
        [SerializeField]
        private Text magicDefenceValueText;
        [SerializeField]
        private Text rewardCardDescriptionText;
        [SerializeField]
        private Image rewardCardImage;
        [SerializeField]
        private Image rewardCardRarityImage;

        [Header("素材")]
        [SerializeField]
        private GameObject materialObject;
        [SerializeField]
        private Text rewardItemNameValueText;
        [SerializeField]
        private Text rewardItemDescriptionText;

        public void Initialize(int objectId)
        {
            // Both panels start hidden so a reused instance never shows the previous card's panel.
            protectorObject.SetActive(false);
            materialObject.SetActive(false);

            var cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(objectId);

            //アーティファクトかリゾルシードなら表示しない
            if(cardMstModel.CardType == (int)CardType.Weapon || cardMstModel.CardType == (int)CardType.Soul) { return; }

            // Weapon and soul cards have already returned above this line, so they get no image
            // load either.
            SetImage(cardMstModel);

            switch ((CardType)cardMstModel.CardType)
            {
                case CardType.Protector:
                    protectorObject.SetActive(true);
                    
                    // The protector's description text comes from its skill master entry rather
                    // than from the card itself.
                    var protectorSkillMstModel = AriesSingleton<ProtectorSkillMstModelRepository>.Instance.GetBySkillId(cardMstModel.ProtectorSkillMstId);
                    
                    rewardCardNameValueText.text = cardMstModel.Name;
                    // The "#,0" format adds group separators and no decimals, so 12345 shows as
                    // 12,345.
                    defenceValueText.text = cardMstModel.MaxDefence.ToString("#,0");
                    magicDefenceValueText.text = cardMstModel.MaxMagicDefence.ToString("#,0");
                    rewardCardDescriptionText.text = protectorSkillMstModel.Description;
                    break;
                case CardType.LimitBreakMaterial:
                case CardType.MergeMaterial:
                case CardType.SellMaterial:
                case CardType.SkillMaterial:
                    materialObject.SetActive(true);
                    rewardItemNameValueText.text = cardMstModel.Name;
                    rewardItemDescriptionText.text = cardMstModel.Description;
                    break;
            }
        }

        public void SetImage(CardMstModel cardMstModel)
        {
            // The card image and the rarity badge are enabled only inside the callback, once the
            // sprite exists. The null check skips the work if the image was destroyed in the
            // meantime.
            AriesCoroutine.Process(
                AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(cardMstModel, res =>
            {
                if (rewardCardImage == null)
                {
                    return;
                }
                rewardCardImage.sprite = res;
                rewardCardImage.enabled = true;
                rewardCardRarityImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage(cardMstModel.Rarity);
                rewardCardRarityImage.enabled = true;
            }, false));
        }
    }
}
