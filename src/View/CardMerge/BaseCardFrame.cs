/*
 * Shows one card's large image, its stage frame, its limit-break icon and its attribute icon.
 * Initialize fills the parts from a card model and stores that card's master data. OnEnable later
 * uses the stored master data to reload the image whenever the object is re-enabled. Both paths
 * request the sprite through the shared card asset loader as a coroutine on this component, and a
 * callback copies the result into the main image and the effect image.
 */
using Alice.AssetBundle.Card;
using Alice.Model.Card;
using Alice.View.Card;
using Aries.Common;
using UnityEngine;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// カードフレーム
    /// 装備画像、ステージ枠、属性
    /// </summary>
    public class BaseCardFrame : MonoBehaviour
    {
        /// <summary>
        /// カード画像
        /// </summary>
        [SerializeField]
        [Header("装備画像")]
        private BaseCardImage baseCardImage;

        /// <summary>
        /// カード画像エフェクト用
        /// </summary>
        [SerializeField]
        [Header("装備画像エフェクト用")]
        private BaseCardImage baseCardImageEffect;

        /// <summary>
        /// 限界突破アイコン
        /// </summary>
        [SerializeField]
        [Header("限界突破アイコン")]
        private LimitBreakIcon limitBreakIcon;

        /// <summary>
        /// 武器ステージ枠オブジェクト
        /// </summary>
        [SerializeField]
        private GameObject weaponStageFrame;

        /// <summary>
        /// 属性アイコン
        /// </summary>
        [SerializeField]
        [Header("属性アイコン")]
        private AttributeIcon attributeIcon;

        /// <summary>
        /// カードマスタモデル
        /// </summary>
        private CardMstModel cardMstModel;

        /// <summary>
        /// cardMstModel stays null until Initialize runs, so an enable before the first Initialize
        /// loads nothing. Later enables reload the sprite of the last card given to Initialize.
        /// </summary>
        private void OnEnable()
        {
            if (baseCardImage != null && cardMstModel != null)
            {
                // The main image stays hidden while the sprite loads, so the previous sprite is
                // not shown in the meantime; the callback turns it back on.
                baseCardImage.enabled = false;
                StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(
                    cardMstModel,
                    (res) =>
                    {
                        // The load can finish after this object has been destroyed; Unity's null
                        // check on the destroyed component stops the callback from writing to it.
                        if(baseCardImage == null){return;}
                        baseCardImage.SetBaseCardImage(res);
                        baseCardImageEffect.SetBaseCardImage(res);
                        baseCardImage.enabled = true;
                    },
                    false
                ));
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cardModel">カードモデル</param>
        /// <param name="cardPreLimitBreakLogDataModel">限界突破前のカードモデル</param>
        public void Initialize(CardModel cardModel, CardPreLimitBreakLogDataModel cardPreLimitBreakLogDataModel = null)
        {
            // Kept for OnEnable, which reloads the image from this master data whenever the frame
            // is enabled again.
            cardMstModel = cardModel.cardMstModel;

            if (cardModel.CardType == CardType.Protector)
            {
                // Protector cards get no stage frame, and their limit-break icon is left as it
                // was.
                weaponStageFrame.SetActive(false);
            }
            else
            {
                weaponStageFrame.SetActive(true);

                // With no pre-limit-break log, the current count is passed as both arguments; with
                // a log, the second argument is the log's after-count.
                if (cardPreLimitBreakLogDataModel == null)
                {
                    limitBreakIcon.SetLimitBreakIconTypeView(cardModel.LimitBreakCount, cardModel.LimitBreakCount);
                }
                else
                {
                    limitBreakIcon.SetLimitBreakIconTypeView(cardModel.LimitBreakCount, cardPreLimitBreakLogDataModel.AfterLimitBreakCount);
                }
            }
            
            // カード画像
            StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(
                cardModel.cardMstModel,
                (res) =>
                {
                    baseCardImage.SetBaseCardImage(res);
                    baseCardImageEffect.SetBaseCardImage(res);
                },
                false
            ));

            // 属性アイコン
            if (cardMstModel.Attribute == CardAttribute.None)
            {
                // Only the None attribute hides the icon; any other attribute is sent to the icon
                // to pick its view.
                attributeIcon.gameObject.SetActive(false);
            }
            else
            {
                attributeIcon.SetAttributeIconTypeView(cardModel.Attribute);
            }
        }
    }
}
