/*
 * Shows one pickup card with a large card image and a description. SetUI fills the title, type,
 * skill, status, stats and description sub-views, stores the card and hides the image. Each
 * OnEnable spawns a rarity effect behind the image and starts loading the card sprite, which
 * becomes visible only when the load callback runs; OnDisable destroys the effect. SetUI must run
 * before enabling, because OnEnable reads the stored card.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;
using Alice.View.Common;
using Alice.Model.Card;
using Alice.Model.Character;
using Aries.Common;
using Aries.Coroutines;
using Alice.AssetBundle.Card;

namespace Alice.View.Gacha
{
    /// <summary>
    /// 個人ガチャデータのView
    /// </summary>
    public class GachaPickupWeaponView : MonoBehaviour
    {
        [SerializeField]
        private GachaPickupTitleView gachaPickupTitleView;

        [SerializeField]
        private GachaPickupTypeView gachaPickupTypeView;

        [SerializeField]
        private GachaPickupCommonSkillView gachaPickupCommonSkillView;

        [SerializeField]
        private GachaPickupStatusView gachaPickupStatusView;

        [SerializeField]
        private GachaPickupStatsView gachaPickupStatsView;

        [SerializeField]
        private GachaPickupDescriptionView gachaPickupDescriptionView;

        [SerializeField]
        private Image cardImage;

        [SerializeField]
        private GameObject[] rarityEffectPrefab;

        private readonly Vector3 rarityEffectPosition = Vector3.zero;

        private readonly Vector3 rarityEffectScale = Vector3.one;

        private GameObject rarityEffect;

        private CardMstModel cardMstModel;

        public void SetUI(CardMstModel cardMstModel, CardStoryMstModel cardStoryMstModel, GachaPickupView.GachaPickupType mainType, string skillName, Sprite skillIcon)
        {
            gachaPickupTitleView.SetUI(cardMstModel);
            gachaPickupTypeView.SetUI(mainType);
            gachaPickupCommonSkillView.SetUI(skillName, skillIcon);
            gachaPickupStatusView.SetUI(cardMstModel);
            gachaPickupStatsView.SetUI(cardMstModel);
            gachaPickupDescriptionView.SetUI(cardStoryMstModel);

            this.cardMstModel = cardMstModel;
            // The image stays hidden until a sprite has loaded, so no previous card's sprite is
            // seen while the new one loads.
            cardImage.enabled = false;
        }

        /// <summary>
        /// Copying the material gives this image its own instance, so the shader keywords set after
        /// loading stay local to it.
        /// </summary>
        private void Awake()
        {
            // アクティブでないとMaterial生成できない場合があるため、Awakeで生成し、アクティブ状態にする
            cardImage.material = new Material(cardImage.material);
        }

        private void OnEnable()
        {
            SetRarityEffect(cardMstModel);
            this.SetCardLImage();
        }

        private void SetCardLImage()
        {
            if (cardImage == null)
            {
                return;
            }
            cardImage.enabled = false;
            if (this.cardMstModel != null)
            {
                // The callback assigns the sprite, shows the image and sets keywords for the
                // card's shader type on the material used for drawing.
                AriesCoroutine.Process(
                    AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(this.cardMstModel, res =>
                    {
                        cardImage.sprite = res;
                        cardImage.enabled = true;
                        CardModel.SetShaderKeywords(cardImage.materialForRendering, this.cardMstModel.ShaderType);
                    }));
            }
        }

        /// <summary>
        /// レアリティエフェクトの無効化
        /// </summary>
        public void DisableRarityEffect()
        {
            if (rarityEffect == null)
            {
                return;
            }
            rarityEffect.SetActive(false);
        }

        private void SetRarityEffect(CardMstModel cardMstModel)
        {
            // Rarity 4 maps to prefab 0 and 5 to prefab 1; other values spawn nothing.
            int rarityEffectindex = (int)cardMstModel.Rarity - 4;
            if (rarityEffectindex >= 0 && rarityEffectindex < rarityEffectPrefab.Length)
            {
                rarityEffect = Instantiate(rarityEffectPrefab[rarityEffectindex]);
                rarityEffect.transform.SetParent(cardImage.transform.parent, false);
                rarityEffect.transform.localPosition = rarityEffectPosition;
                rarityEffect.transform.localScale = rarityEffectScale;
                // As the first sibling, the effect is drawn behind the card image. SetActive(true)
                // makes it visible even if the prefab is saved inactive.
                rarityEffect.transform.SetAsFirstSibling();
                rarityEffect.SetActive(true);
            }
        }

        private void OnDisable()
        {
            // Each enable creates a new instance, so destroying it here keeps one effect per
            // enable cycle.
            Destroy(rarityEffect);
            rarityEffect = null;
        }
    }
}
