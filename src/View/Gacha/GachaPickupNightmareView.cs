/*
 * Shows one nightmare pickup card. SetUI fills the shared title, type, skill and stats sub-views
 * and stores the card. OnEnable then uses the stored card to spawn a rarity effect and asks the
 * enemy spine view to load, fading the spine in once it is ready. OnDisable destroys the effect
 * and stops the fade, so each enable and disable cycle builds and removes one effect instance.
 * SetUI must run before the object is enabled, because OnEnable reads the stored card.
 */
using UnityEngine;
using Alice.Model.Card;
using Alice.View.Common;
using RenvaNix.Util;

namespace Alice.View.Gacha
{
    /// <summary>
    /// 個人ガチャデータのView
    /// </summary>
    public class GachaPickupNightmareView : MonoBehaviour
    {
        private const string spineLayer = "MainUI";

        [SerializeField]
        private GachaPickupTitleView gachaPickupTitleView;

        [SerializeField]
        private GachaPickupTypeView gachaPickupTypeView;

        [SerializeField]
        private GachaPickupNightmareSkillView gachaPickupNightmareSkillView;

        [SerializeField]
        private GachaPickupStatsView gachaPickupStatsView;

        [SerializeField]
        private GameObject[] rarityEffectPrefab;

        [SerializeField]
        private EnemySpineShaderView enemySpineShaderView;

        private readonly Vector3 rarityEffectPosition = new Vector3(300, 0, 0);

        private readonly Vector3 rarityEffectScale = Vector3.one;

        public Coroutine spineInitCoroutine;

        private GameObject rarityEffect;

        private CardMstModel cardMstModel;

        private float spineAppearDelay;

        public void SetUI(CardMstModel cardMstModel, string skillName, Sprite skillIcon, bool isFirstPickup)
        {
            gachaPickupTitleView.SetUI(cardMstModel);
            gachaPickupTypeView.SetUI(GachaPickupView.GachaPickupType.Nightmare);
            gachaPickupNightmareSkillView.SetUI(skillName, skillIcon);
            gachaPickupStatsView.SetUI(cardMstModel);
            // The first pickup shown gets a spineAppearDelay of 0.5 and later ones 0.25. The value
            // is only read when InitSpine starts the fade.
            spineAppearDelay = isFirstPickup ? 0.5f : 0.25f;

            this.cardMstModel = cardMstModel;
        }

        private void OnEnable()
        {
            SetRarityEffect(this.cardMstModel);

            // InitSpine is passed as the callback of the spine view's SetUI, so the fade starts
            // only when that view invokes it.
            enemySpineShaderView.SetUI(this.cardMstModel, spineLayer, () =>
            {
                InitSpine();
            });
        }

        private void InitSpine()
        {
            var colorMin = enemySpineShaderView.GetShaderMaterial().color;
            colorMin.a = 0.0f;
            var colorMax = enemySpineShaderView.GetShaderMaterial().color;
            colorMax.a = 1.0f;
            // The alpha 0 colour is applied before the coroutine starts, so the spine is
            // transparent from this frame until the fade begins. Both colours keep the material's
            // RGB and differ only in alpha.
            enemySpineShaderView.SetShaderMaterialColor(colorMin);

            // The handle is kept so OnDisable can stop the fade if the view is hidden
            // mid-animation.
            spineInitCoroutine = StartCoroutine(ColorUtil.FadeAction(enemySpineShaderView.SetShaderMaterialColor,
                colorMin, colorMax, spineAppearDelay, 0.5f));
        }

        /// <summary>
        /// スパインの無効化
        /// </summary>
        public void DisableSpine()
        {
            if (enemySpineShaderView.EnemySpineManager != null && enemySpineShaderView.EnemySpineManager.EnemySpineObject != null)
            {
                enemySpineShaderView.EnemySpineManager.EnemySpineObject.gameObject.SetActive(false);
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
            // Rarity 4 maps to prefab 0, 5 to prefab 1, and so on. Lower values, or values past
            // the array end, spawn nothing.
            int rarityEffectindex = (int)cardMstModel.Rarity - 4;
            if (rarityEffectindex >= 0 && rarityEffectindex < rarityEffectPrefab.Length)
            {
                rarityEffect = Instantiate(rarityEffectPrefab[rarityEffectindex]);
                // The effect is parented beside the spine view, keeping local transforms, and
                // placed 300 units to the right.
                rarityEffect.transform.SetParent(enemySpineShaderView.transform.parent, false);
                rarityEffect.transform.localPosition = rarityEffectPosition;
                rarityEffect.transform.localScale = rarityEffectScale;
            }
        }

        private void OnDisable()
        {
            Destroy(rarityEffect);
            rarityEffect = null;
            if (spineInitCoroutine != null)
            {
                StopCoroutine(spineInitCoroutine);
            }
        }
    }
}
