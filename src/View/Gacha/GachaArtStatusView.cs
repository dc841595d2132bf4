/*
 * Builds the card view for a gacha win. It shows the card's Spine avatar on the popup layer, its
 * rarity sprite, its name and its maximum stats, then adds a rarity effect under the avatar for
 * rarities that map into the effect array. The effect instance is stored in rarityEffect so
 * DisableAvatar can hide it along with the avatar, which means SetGachaArtStatusView must run
 * first for there to be an effect to hide.
 */
using Alice.Model.Card;
using Alice.View.CardMerge;
using UnityEngine;
using Alice.View.Common;
using UnityEngine.UI;
using Alice.AssetBundle.Common;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャの当選カードビュー
    /// </summary>
    public class GachaArtStatusView : MonoBehaviour
    {
        // モノ・ナイトメア画像
        [SerializeField]
        [Header("武器、防具、ナイトメア画像")]
        private BaseCardImage baseCardImage;

        // レアリティー画像
        [Header("レアリティ画像")]
        [SerializeField]
        private Image cardRarityImage;
        
        // スパインビュー
        [Header("スパイン")]
        [SerializeField] 
        private EnemySpineShaderView             enemySpineShaderView;
        /// <summary>
        /// Serves both as the layer name passed to the Spine view and as the sorting layer for the
        /// effect's particle renderers, keeping them on one layer.
        /// </summary>
        private const  string                    layerName = "PopupUI";

        // 名前
        [SerializeField]
        [Header("名前")]
        private Alice.View.Card.CardName cardName;

        // ステータス
        [Header("ステータス")]
        [SerializeField]
        private Alice.View.Card.StatusValue statusValue;

        // レアリティーエフェクトプレハブ
        [SerializeField]
        private GameObject[] rarityEffectPrefab;

        // レアリティーエフェクト
        private GameObject rarityEffect;

        /// <summary>
        /// ガチャ画面の画像セット
        /// </summary>
        public void SetGachaArtStatusView(CardModel cardModel)
        {
            enemySpineShaderView.SetUI(cardModel.cardMstModel, layerName, null, true);

            // The int rarity is cast to CardRarity to pick the sprite from the shared local image
            // provider.
            cardRarityImage.sprite = LocalImageAssetProvider.Instance.GetRarityImage((CardRarity) cardModel.Rarity);
            
            
            cardName.SetCardNameValueView(cardModel.Name);

            // Maximum values are passed, so this view shows the card's ceiling stats rather than
            // its current ones.
            statusValue.SetStatusValueView(cardModel.MaxAttack, cardModel.MaxDefence, cardModel.MaxMagicAttack,
                cardModel.MaxMagicDefence, false, false);
            
            SetRarityEffect(cardModel.cardMstModel);
        }

        /// <summary>
        /// レアリティーによってエフェクトをアクティブに
        /// </summary>
        /// <param name="cardMstModel"></param>
        private void SetRarityEffect(CardMstModel cardMstModel)
        {
            // Rarity 4 maps to index 0 and rarity 5 to index 1; lower rarities give a negative
            // index.
            var targetRarity = (int) cardMstModel.Rarity - 4; //レアリティー5から -4してインデックス指定
            // Rarities outside the array create no effect and leave rarityEffect as it was.
            if (targetRarity >= 0 && targetRarity < rarityEffectPrefab.Length)
            {
                rarityEffect = Instantiate(rarityEffectPrefab[targetRarity]);
                // Passing false keeps the local transform values rather than the world position,
                // and the next lines reset position and scale to the parent's origin and unit
                // scale.
                rarityEffect.transform.SetParent(enemySpineShaderView.transform, false);
                rarityEffect.transform.localPosition = Vector3.zero;
                rarityEffect.transform.localScale = Vector3.one;
                // Moves the effect before the Spine view's other children in the hierarchy.
                rarityEffect.transform.SetAsFirstSibling();

                //ParticleSystemRendererを全て取得（親も含め、アクティブなもののみ）
                var renderers = rarityEffect.GetComponentsInChildren<ParticleSystemRenderer>();
                foreach (ParticleSystemRenderer r in renderers)
                {
                    // Each particle renderer takes this view's layer and the popup sorting layer
                    // so it renders with the popup UI.
                    r.gameObject.layer = this.gameObject.layer;
                    r.sortingLayerName = layerName;
                }
            }
        }

        /// <summary>
        /// スパインの非表示処理
        /// </summary>
        public void DisableAvatar()
        {
            // ReferenceEquals tests for a plain null reference and bypasses Unity's overloaded
            // equality.
            if (!ReferenceEquals(enemySpineShaderView, null))
            {
                enemySpineShaderView.gameObject.SetActive(false);
            }
            
            // 演出も非表示
            if (!ReferenceEquals(rarityEffect, null))
            {
                // rarityEffect is set only when an effect was created, so without one this step is
                // skipped.
                rarityEffect.gameObject.SetActive(false);
            }
        }
    }
}
