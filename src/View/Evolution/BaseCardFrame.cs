/*
 * Shows an equipment card during evolution: the card's large sprite in two image slots, the
 * evolved card's sprite, a frame chosen by the card's maximum evolution count, and an attribute
 * icon. Initialize stores the base card's master data and starts the sprite loads. OnEnable
 * reloads the sprite whenever the object is enabled after Initialize, and hides the image until
 * the sprite arrives. Cards whose maximum count is above 2 get the infinite frame and count
 * display; other cards get the normal frame and evolution icon.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using Alice.AssetBundle.Card;
using Aries.Coroutines;
using Alice.Config;
using Alice.View.CardMerge;
using Alice.View.Card;

namespace Alice.View.Evolution
{
    public class BaseCardFrame : MonoBehaviour
    {
        #region SerializeField

        /// <summary>
        /// Maximum evolution counts above this value select the infinite-evolution frame; counts of
        /// 2 or fewer use the normal frame.
        /// </summary>
        private const int infiniteEvolutionCount = 2;

        [Header("装備画像")]
        [SerializeField]
        private BaseCardImage baseCardImage;

        [Header("装備画像演出用")]
        [SerializeField]
        private BaseCardImage effectCardImage;

        [SerializeField]
        [Header("進化後装備画像")]
        private BaseCardImage evolvedCardImage;

        [Header("通常進化フレーム")]
        [SerializeField]
        private GameObject weaponEvolutionParts = null;

        [Header("無限進化フレーム")]
        [SerializeField]
        private GameObject weaponInfinityEvolutionParts = null;

        [SerializeField]
        [Header("無限回数表示")]
        private EvolutionCount evolutionCount;

        [SerializeField]
        [Header("進化回数アイコン")]
        private EvolutionIcon evolutionIcon;

        [SerializeField]
        [Header("属性アイコン")]
        private AttributeIcon attributeIcon;

        #endregion SerializeField

        #region Private variable

        /// <summary>
        /// Set by Initialize. OnEnable reloads sprites only once this is non-null, so enabling
        /// before Initialize does nothing.
        /// </summary>
        private CardMstModel cardMstModel;


        #endregion  private variable

        #region UniryMethod

        void OnEnable()
        {
            if (baseCardImage != null && cardMstModel != null)
            {
                // The image stays hidden until the loaded sprite is assigned, so no stale sprite
                // shows during the load.
                baseCardImage.enabled = false;
                StartCoroutine(CardAssetLoader.Instance.LoadCardLSprite(cardMstModel, res => {
                   // The callback can run after this component has been destroyed; Unity's
                   // destroyed-object comparison with null skips it in that case.
                   if(baseCardImage == null)
                    {
                        return;
                    }
                    baseCardImage.SetBaseCardImage(res);
                    effectCardImage.SetBaseCardImage(res);
                    baseCardImage.enabled = true;
                }));
            }
        }

        #endregion UniryMethod

        #region Public method.

        public void OnTransitionSceneBackEvolutionIconStart()
        {
            // Hides only the evolution icon object and leaves the frames and images as they are.
            evolutionIcon.gameObject.SetActive(false);
        }

        public void Initialize(CardModel baseCardModel, CardModel newCardModel)
        {
            cardMstModel = baseCardModel.cardMstModel;

            // The callback checks this == null because the component may be destroyed before the
            // load finishes.
            AriesCoroutine.Process(CardAssetLoader.Instance.LoadCardLSprite(baseCardModel.cardMstModel, res =>
            {
                if (this == null)
                {
                    return;
                }
                baseCardImage.SetBaseCardImage(res);
                effectCardImage.SetBaseCardImage(res);
            }));

            // nullだった場合、進化不能
            // =無限進化扱い
            if (newCardModel != null)
            {
                // Without an evolved card, the evolved image slot keeps whatever sprite it already
                // had.
                AriesCoroutine.Process(CardAssetLoader.Instance.LoadCardLSprite(newCardModel.cardMstModel, res =>
                {
                    if (this == null)
                    {
                        return;
                    }
                    evolvedCardImage.SetBaseCardImage(res);
                }));
            }

            // カードの最大進化回数が 2回以下の場合、通常進化扱いになる
            if (baseCardModel.GetEvolutionMaxCount() > infiniteEvolutionCount)
            {   // 無限進化フレーム
                
                if(evolutionCount != null && newCardModel != null)
                {
                    // This branch reads newCardModel.EvolutionLevel, so the count view is only set
                    // when an evolved card exists.
                    evolutionCount.SetEvolutionCountView(newCardModel.EvolutionLevel, baseCardModel.GetEvolutionMaxCount());
                }
                // Example: a maximum count of 3 exceeds 2 and takes this branch. Exactly one frame
                // object ends up active: the infinite one here, or the normal one in the else
                // branch.
                if(weaponInfinityEvolutionParts != null)
                {
                    weaponInfinityEvolutionParts.SetActive(true);
                }
                if(weaponEvolutionParts != null)
                {
                    weaponEvolutionParts.SetActive(false);
                }
            }
            else
            {   // 通常進化フレーム
                // Example: a maximum count of 2 is not above 2, so the icon receives the base
                // card's current level and the maximum of 2.
                if(evolutionIcon != null)
                {
                    evolutionIcon.SetEvolutionIconTypeView(baseCardModel.EvolutionLevel, baseCardModel.GetEvolutionMaxCount());
                }
                if(weaponInfinityEvolutionParts != null)
                {
                    weaponInfinityEvolutionParts.SetActive(false);
                }
                if(weaponEvolutionParts != null)
                {
                    weaponEvolutionParts.SetActive(true);
                }
            }

            // 属性アイコンを表示
            if (baseCardModel.Attribute == CardAttribute.None)
            {
                // A card with no attribute hides the icon entirely.
                attributeIcon.gameObject.SetActive(false);
            }
            else
            {
                attributeIcon.SetAttributeIconTypeView(baseCardModel.Attribute);
            }
        }

        #endregion Public method.
    }
}
