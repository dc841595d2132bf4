/*
 * Shows one pickup card that has a character spine and a large card image. SetUI fills the title,
 * type, skill, status and stats sub-views and stores the character, card and spine offset. Each
 * OnEnable starts the spine load with InitSpine as its callback, spawns a rarity effect behind the
 * card image and starts loading the card sprite. OnDisable destroys the effect, stops whichever
 * fade and load coroutines were started and hides the card image. The coroutine fields are cleared
 * on every enable, so OnDisable only stops work from the current cycle.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.Model.Card;
using Alice.Model.Character;
using System.Collections;
using RenvaNix.Util;
using Aries.Coroutines;
using Aries.Common;
using Alice.AssetBundle.Card;

namespace Alice.View.Gacha
{
    /// <summary>
    /// 個人ガチャデータのView
    /// </summary>
    public class GachaPickupSpecialWeaponView : MonoBehaviour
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
        private Image cardImage;

        [SerializeField]
        private CharacterSpineShaderView characterSpineShaderView;

        [SerializeField]
        private GameObject[] rarityEffectPrefab;

        private readonly Vector3 rarityEffectPosition = Vector3.zero;

        private readonly Vector3 raritySEffectPosition = new Vector3(0, -50, -0);

        private readonly Vector3 rarityEffectScale = new Vector3(0.7f, 0.7f, 1f);

        public Color spineMaterialColor;

        private CharacterModel characterModel;

        private CardMstModel cardMstModel;

        private GameObject rarityEffect;

        private Coroutine spineInitCoroutine;

        private Coroutine spineAssetBundleAriesCoroutine;

        private IEnumerator spineAssetBundleCoroutine;

        private float spineAppearDelay;

        private Vector2 offsetPosition = Vector2.zero;

        public void SetUI(CharacterModel characterModel, CardMstModel cardMstModel, GachaPickupView.GachaPickupType mainType, string skillName, Sprite skillIcon, bool isFirstPickup, Vector2 offsetPosition)
        {
            gachaPickupTitleView.SetUI(cardMstModel);
            gachaPickupTypeView.SetUI(mainType);
            gachaPickupCommonSkillView.SetUI(skillName, skillIcon);
            gachaPickupStatusView.SetUI(cardMstModel);
            gachaPickupStatsView.SetUI(cardMstModel);
            // Set to 0.5 for the first pickup and 0.25 otherwise; InitSpine reads it when the fade
            // starts.
            spineAppearDelay = isFirstPickup ? 0.5f : 0.25f;
            // Passed to the spine view on each enable to offset where the character spine is
            // placed.
            this.offsetPosition = offsetPosition;

            this.characterModel = characterModel;
            this.cardMstModel = cardMstModel;
        }

        /// <summary>
        /// Copying the material gives this image its own instance, so the shader keywords set after
        /// the sprite loads do not change other images that use the original material.
        /// </summary>
        private void Awake()
        {
            // アクティブでないとMaterial生成できない場合があるため、Awakeで生成し、アクティブ状態にする
            cardImage.material = new Material(cardImage.material);
        }

        private void OnEnable()
        {
            // Handles from the previous cycle are cleared, so OnDisable only stops coroutines
            // started during this enable.
            spineInitCoroutine = null;
            spineAssetBundleAriesCoroutine = null;
            spineAssetBundleCoroutine = null;

            // SetSpine gets the stored character and offset, so SetUI must have been called before
            // the object became active.
            characterSpineShaderView.SetSpine(characterModel, true, false, offsetPosition, () =>
            {
                this.InitSpine();
            });
            SetRarityEffect(cardMstModel);
            ResetPosition();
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
                // Both the enumerator and the coroutine handle are stored so OnDisable can stop
                // the load either way. The image stays disabled until the callback assigns the
                // sprite.
                spineAssetBundleAriesCoroutine = AriesCoroutine.Process(
                    spineAssetBundleCoroutine =
                    AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(this.cardMstModel, res =>
                    {
                        cardImage.sprite = res;
                        cardImage.enabled = true;
                        // Keywords are set for the card's shader type on the material actually
                        // used to draw the image.
                        CardModel.SetShaderKeywords(cardImage.materialForRendering, this.cardMstModel.ShaderType);
                    }));
            }
        }

        private void InitSpine()
        {
            // Only the first material's colour is sampled, but the fade and the initial alpha 0
            // are applied to all materials through SetShaderMaterialsColor.
            var colorMin = characterSpineShaderView.GetShaderMaterials()[0].color;
            colorMin.a = 0.0f;
            var colorMax = characterSpineShaderView.GetShaderMaterials()[0].color;
            colorMax.a = 1.0f;
            characterSpineShaderView.SetShaderMaterialsColor(colorMin);

            // The spine callback can arrive after this object was deactivated, and Unity cannot
            // start a coroutine on an inactive object. In that case the fade is skipped and the
            // spine stays at alpha 0.
            if (gameObject.activeInHierarchy)
            {
                spineInitCoroutine = StartCoroutine(ColorUtil.FadeAction(characterSpineShaderView.SetShaderMaterialsColor,
                    colorMin, colorMax, spineAppearDelay, 0.5f));
            }
        }

        /// <summary>
        /// スパインの無効化
        /// </summary>
        public void DisableSpine()
        {
            if (characterSpineShaderView.CharacterSpineManager != null && characterSpineShaderView.CharacterSpineManager.SpineObject != null)
            {
                characterSpineShaderView.CharacterSpineManager.SpineObject.gameObject.SetActive(false);
            }
        }

        private void ResetPosition()
        {
            // The final localPosition equals the original one; only the intermediate write to zero
            // differs.
            Vector3 position = transform.localPosition;
            transform.localPosition = Vector3.zero;
            transform.localPosition = position;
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

        private void OnDisable()
        {
            Destroy(rarityEffect);
            rarityEffect = null;
            if (spineInitCoroutine != null)
            {
                StopCoroutine(spineInitCoroutine);
            }
            if (spineAssetBundleAriesCoroutine != null)
            {
                StopCoroutine(spineAssetBundleAriesCoroutine);
            }
            if (spineAssetBundleCoroutine != null)
            {
                StopCoroutine(spineAssetBundleCoroutine);
            }
            // The image is hidden here and again at the next load, and becomes visible only in the
            // load callback.
            cardImage.enabled = false;
        }

        private void SetRarityEffect(CardMstModel cardMstModel)
        {
            // Rarity 4 maps to prefab 0 and 5 to prefab 1; other values spawn nothing and leave
            // rarityEffect null.
            int rarityEffectindex = (int)cardMstModel.Rarity - 4;
            if (rarityEffectindex >= 0 && rarityEffectindex < rarityEffectPrefab.Length)
            {
                rarityEffect = Instantiate(rarityEffectPrefab[rarityEffectindex]);
                rarityEffect.transform.SetParent(cardImage.transform.parent, false);
                // Only rarity S uses the offset (0, -50, 0); every other rarity sits at the
                // parent's origin. Both are scaled to 0.7 in x and y.
                rarityEffect.transform.localPosition = cardMstModel.Rarity != CardRarity.S ? rarityEffectPosition : raritySEffectPosition;
                rarityEffect.transform.localScale = rarityEffectScale;
                // As the first sibling, the effect is drawn before, and therefore behind, the card
                // image and the other children of the same parent.
                rarityEffect.transform.SetAsFirstSibling();
            }
        }
    }
}
