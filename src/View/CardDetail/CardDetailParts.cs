/*
 * Fills a card detail screen from a CardModel and later switches its panels. Init draws the card
 * as a Spine skeleton or as a loaded sprite, depending on card type. It then writes name, level,
 * status, cost, evolution, limit break, type icon, lock state, skill names, series set and
 * nightmare art buttons, and finally hands the story data to CardStoryParts. The other public
 * methods swap between the skill, series and story panels. Lock requests and story opening are
 * sent as ICardDetailEventHandler events to BaseController.Instance's GameObject instead of being
 * applied here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Aries.Common;
using RenvaNix.Core.Common;
using Alice.AssetBundle.Card;
using Alice.AssetBundle.Common;
using Alice.Controller.Card;
using Alice.Controller.Common;
using Alice.EventHandler.Card;
using Alice.Manager.Common;
using Alice.Model.Card;
using Alice.View.Card;
using Alice.View.CardMerge;
using Alice.View.Common;
using RenvaNix.Core.Extension;
using System.Linq;
using System.Collections.Generic;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// カード引き継ぎ表示の持ち物
    /// </summary>
    public class CardDetailParts : MonoBehaviour
    {
        #region variable

        /// <summary>
        /// Threshold for unlimited evolution. A card whose GetEvolutionMaxCount() is above 2 gets a
        /// numeric counter in the infinity frame, for example a max of 3 gives the counter. A max
        /// of 2 or less gets the evolution icon.
        /// </summary>
        private const int infiniteEvolutionCount = 2;

        /// <summary>
        /// Init uses this only for non-Art cards, giving it the shader type and the loaded large
        /// sprite.
        /// </summary>
        [Header("武器、防具、ナイトメア画像")]
        [SerializeField]
        private BaseCardImage baseCardImage = null;

        [SerializeField]
        private Image cardRarityImage = null;

        /// <summary>
        /// Art cards are drawn through this Spine view instead of baseCardImage.
        /// </summary>
        [SerializeField]
        private EnemySpineParts enemySpineParts = null;

        /// <summary>
        /// Container of the story/status switch buttons, shown or hidden as a whole by
        /// ActivateStoryParts.
        /// </summary>
        [SerializeField]
        [Header("ストーリー、ステータス表示切替")]
        private GameObject storyChangeButtonParts = null;
        
        /// <summary>
        /// OnSetCardStoryParts keeps this and statusChangeButton in opposite states.
        /// </summary>
        [SerializeField]
        private GameObject storyChangeButton = null;

        [SerializeField]
        private GameObject statusChangeButton = null;

        /// <summary>
        /// Hidden while the series panel is open; see OnSetSeriesParts.
        /// </summary>
        [SerializeField]
        [Header("防具 セット効果ボタン")]
        private GameObject protecterSetChangeButton = null;

        [Header("レア度、名前、レベル")]
        [SerializeField]
        private CardName cardName = null;

        [SerializeField]
        private LevelValue levelValue = null;

        [SerializeField]
        private LevelMaxValue levelMaxValue = null;

        [SerializeField]
        [Header("属性アイコン")]
        private AttributeIcon attributeIcon = null;

        /// <summary>
        /// Must carry a StatusValue component, which Init fetches with GetComponent. The object is
        /// hidden while the story is shown.
        /// </summary>
        [SerializeField]
        [Header("ステータス")]
        private GameObject cardStatusParts = null;

        [SerializeField]
        private CostValue costValue = null;

        [Header("進化アイコン")]
        [SerializeField]
        private EvolutionIcon evolutionIcon = null;

        /// <summary>
        /// Shown in place of evolutionIcon when the card counts as infinitely evolving.
        /// </summary>
        [Header("無限進化フレーム")]
        [SerializeField]
        private GameObject weaponInfinityEvolutionParts = null;

        [SerializeField]
        [Header("無限回数表示")]
        private EvolutionCount evolutionCount = null;

        [Header("限界突破アイコン")]
        [SerializeField]
        private LimitBreakIcon limitBreakIcon = null;

        /// <summary>
        /// Shown in place of limitBreakIcon for Protector cards.
        /// </summary>
        [SerializeField]
        private Text limitBreakNoneText = null;

        [SerializeField]
        [Header("ロックボタン")]
        private GameObject lockIconButtonParts = null;

        /// <summary>
        /// OnSetLockIcon keeps exactly one of these two buttons active.
        /// </summary>
        [SerializeField]
        private GameObject lockIconCloseButton = null;

        [SerializeField]
        private GameObject lockIconOpenButton = null;


        /// <summary>
        /// Skill section, hidden both for the series panel and for the story panel.
        /// </summary>
        [SerializeField]
        [Header("スキル")]
        private GameObject cardSkillParts = null;

        [Header("モノガタリスキル")]
        [SerializeField]
        private QuestSkillNameValue questSkillNameValue = null;

        [SerializeField]
        private QuestSkillLevelValue questSkillLevelValue = null;

        [Header("コロシアムスキル")]
        [SerializeField]
        private GvgSkillNameValue gvgSkillNameValue = null;

        [SerializeField]
        private GvgSkillLevelValue gvgSkillLevelValue = null;

        [SerializeField]
        [Header("コロシアム補助スキル")]
        private GvgSupportSkillNameValue gvgSupportSkillNameValue = null;

        [SerializeField]
        private GvgSupportSkillLevelValue gvgSupportSkillLevelValue = null;

        [SerializeField]
        [Header("モノガタリ補助スキル")]
        private QuestSkillNameValue questSupportSkillNameValue = null;

        [SerializeField]
        private QuestSkillLevelValue questSupportSkillLevelValue = null;

        [Header("シリーズ")]
        [SerializeField]
        private SeriesParts seriesParts = null;

        /// <summary>
        /// Index 0 is the quest art button and index 1 the colosseum art button, so Init needs at
        /// least two entries here.
        /// </summary>
        [Header("ナイトメア")]
        [SerializeField]
        private ArtSkillButton[] artSkillButtonList = null;

        [Header("ストーリー")]
        [SerializeField]
        private CardStoryParts cardStoryParts = null;

        /// <summary>
        /// Hidden while the story panel is shown.
        /// </summary>
        [SerializeField]
        [Header("レベル表示一式")]
        private GameObject LevelParts = null;

        [SerializeField]
        [Header("カード種別アイコン")]
        private CardDetailIcon cardDetailTypeIcon = null;
       
        #endregion

        #region public method

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(CardModel cardModel,
             IEnumerable<CardStoryMstModel> cardStoryMstItr,
            CardModel storyCardModel,
            int storyCardLevel,
            CardDetailController.EffectSeries effectSeries,
            bool existData )
        {
            // 武器、防具、ナイトメア画像
            if( cardModel.CardType == CardType.Art )
            {
                // Art cards are built from master kind, kind detail, attribute and mode type, plus
                // the card rarity cast to CardRefineRarity.
                enemySpineParts.Setup(
                  cardModel.cardMstModel.Kind
                 ,cardModel.cardMstModel.KindDetail
                 ,( int )cardModel.cardMstModel.Attribute
                 ,cardModel.cardMstModel.ModeType
                 ,( CardRefineRarity )cardModel.Rarity
                 ,true
                 ,false
                 ,EnemySpineShader.Skeleton
                 ,null
                 ,true);
            }
            else
            {
                // The shader type is set synchronously. The large sprite is loaded by a coroutine
                // on this component and delivered later to SetBaseCardImage, so deactivating this
                // GameObject stops the load.
                baseCardImage.Init( cardModel.ShaderType );
                StartCoroutine( CardAssetLoader.Instance.LoadCardLSprite( cardModel.cardMstModel,
                    baseCardImage.SetBaseCardImage, true ) );
            }
            
            // The numeric rarity is cast to CardRarity to pick a locally provided sprite.
            cardRarityImage.sprite = LocalImageAssetProvider.Instance.GetRarityImage( ( CardRarity )cardModel.Rarity );

            // 名前、レベル
            cardName.SetCardNameValueView( cardModel.Name );
            levelValue.SetLevelValueView( cardModel.Level, !existData );
            levelMaxValue.SetLevelMaxValueView( cardModel.MaxLevel );

            // 属性アイコン
            attributeIcon.SetAttributeIconTypeView( cardModel.Attribute );

            // ステータス
            cardStatusParts.GetComponent<StatusValue>().SetStatusValueView(
                cardModel.Attack,
                cardModel.Defence,
                cardModel.MagicAttack,
                cardModel.MagicDefence,
                cardModel.CardType == CardType.Protector,
                false);

            costValue.SetCostValueView( cardModel.DeckCost );
            
            // 防具、ナイトメアは属性とコストを非表示
            if (cardModel.CardType == CardType.Protector || cardModel.CardType == CardType.Art)
            {
                // Protector and Art cards hide attribute and cost, while weapons leave both
                // objects as they are.
                attributeIcon.gameObject.SetActive(false);
                costValue.gameObject.SetActive(false);
            }
            #region 武器じゃない場合の修正
            // 無限進化かどうかの判定は、武器、防具、ナイトメアの3種類ともに行う
            if (infiniteEvolutionCount < cardModel.GetEvolutionMaxCount())
            {
                // The counter is optional in the prefab and written only when assigned.
                if (evolutionCount != null)
                {
                    evolutionCount.SetEvolutionCountView(cardModel.EvolutionLevel, cardModel.GetEvolutionMaxCount());
                }
                if (evolutionIcon.gameObject != null)
                {
                    // The icon and the infinity frame are mutually exclusive. This branch hides
                    // the icon and shows the frame, and the else branch does the reverse.
                    evolutionIcon.gameObject.SetActive(false);
                }
                if (weaponInfinityEvolutionParts != null)
                {
                    weaponInfinityEvolutionParts.SetActive(true);
                }
            }
            else
            {
                // 進化アイコン
                if (evolutionIcon != null)
                {
                    // With a max evolution of 2 or less, the icon shows the current evolution
                    // level against the max, for example 1 of 2.
                    evolutionIcon.SetCardDetailEvolutionIconTypeView(cardModel.EvolutionLevel, cardModel.GetEvolutionMaxCount());
                }
                if (evolutionIcon.gameObject != null)
                {
                    evolutionIcon.gameObject.SetActive(true);
                }
                if (weaponInfinityEvolutionParts != null)
                {
                    weaponInfinityEvolutionParts.SetActive(false);
                }
            }
            #endregion
            // 限界突破
            if (cardModel.CardType == CardType.Protector)
            {
                // Protector cards show a text instead of the limit-break icon.
                limitBreakIcon.gameObject.SetActive(false);
                limitBreakNoneText.gameObject.SetActive(true);
            }
            else  //　防具以外
            {
                // 限界突破アイコン
                limitBreakIcon.SetLimitBreakIconTypeView(
                    cardModel.LimitBreakCount  ,
                    cardModel.LimitBreakCount);
            }

            // カード種別アイコン
            cardDetailTypeIcon.SetCardDetailIconView((int)cardModel.CardDetailType);

            // ロックアイコン
            OnSetLockIcon( cardModel.IsProtect );

            // スキル
            // モノガタリスキル
            if ( cardModel.HasQuestSkill)
            {
                // Each skill block writes name and level when the card has that skill. Otherwise
                // it deactivates the name view's GameObject.
                questSkillNameValue.SetQuestSkillNameValueView( cardModel.QuestSkillName );
                questSkillLevelValue.SetQuestSkillLevelValueView( cardModel.QuestSkillLevel );
            }
            else
            {
                questSkillNameValue.gameObject.SetActive( false );
            }
            
            // コロシアムスキル
            if ( cardModel.HasFrontSkill == true )
            {
                // Front skill data feeds the colosseum skill views.
                gvgSkillNameValue.SetGvgSkillNameValueView( cardModel.FrontSkillName );
                gvgSkillLevelValue.SetGvgSkillLevelValueView( cardModel.FrontSkillLevel );
            }
            else
            {
                gvgSkillNameValue.gameObject.SetActive( false );
            }

            // コロシアム補助スキル
            if (cardModel.HasAutoSkill == true )
            {
                // Auto skill data feeds the colosseum support skill views.
                gvgSupportSkillNameValue.SetGvgSupportSkillNameValueView( cardModel.AutoSkillName );
                gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView( cardModel.AutoSkillLevel );
            }
            else
            {
                gvgSupportSkillNameValue.gameObject.SetActive( false );
            }

            // モノガタリ補助スキル
            if ( cardModel.HasProtectorSkill == true )
            {
                // Protector skill data feeds the quest support views, which reuse the quest skill
                // view types.
                questSupportSkillNameValue.SetQuestSkillNameValueView( cardModel.ProtectorSkillName );
                questSupportSkillLevelValue.SetQuestSkillLevelValueView( cardModel.ProtectorSkillLevel );
            }
            else
            {
                questSupportSkillNameValue.gameObject.SetActive( false );
            }

            // シリーズ
            if (effectSeries != null)
            {
                // Filled only when an EffectSeries is given. Slots 0 to 3 take the head, arm,
                // breast and foot card names in that order.
                seriesParts.SetSeriesNameValueText(effectSeries.skillMstModel.Name);
                seriesParts.SetSeriesDetailValueText(effectSeries.skillMstModel.Description);
                seriesParts.SetSeriesProtectorName(0, true, effectSeries.headCardName);
                seriesParts.SetSeriesProtectorName(1, true, effectSeries.armCardName);
                seriesParts.SetSeriesProtectorName(2, true, effectSeries.breastCardName);
                seriesParts.SetSeriesProtectorName(3, true, effectSeries.footCardName);
            }

            // ナイトメア
            // モノガタリ攻撃
            if (cardModel.HasQuestArt)
            {
                // Index 0 gets the Quest button type and the quest art name, and is hidden when
                // the card has no quest art.
                artSkillButtonList[0].SetArtSkillTypeView((int)ArtSkillButton.ButtonType.Quest);
                artSkillButtonList[0].SetArtSkillNameValueText (cardModel.questArtMstModel.Name);
            }
            else
            {
                artSkillButtonList[0].gameObject.SetActive( false );
            }

            // コロシアム攻撃
            if (cardModel.HasGvgArt)
            {
                // Index 1 gets the Battle button type and the colosseum art name.
                artSkillButtonList[1].SetArtSkillTypeView( (int)ArtSkillButton.ButtonType.Battle );
                artSkillButtonList[1].SetArtSkillNameValueText (cardModel.gvgArtMstModel.Name);
            }
            else
            {
                artSkillButtonList[1].gameObject.SetActive( false );
            }


            // ストーリー
            if (storyCardModel != null && 0 < cardStoryMstItr.Count())
            {
                // Story data is handed over only with a story card and a non-empty story list.
                // Count() enumerates the whole sequence for that test.
                cardStoryParts.Init(
                    cardStoryMstItr, 
                    storyCardModel, 
                    storyCardLevel,
                    existData
                    );
            }
        }
        #region Change SeriesParts

        /// <summary>
        /// シリーズ情報切替
        /// </summary>
        /// <param name="isSeries"></param>
        public void OnSetSeriesParts(bool isSeries)
        {
            // The series panel and the skill panel swap places. For example, isSeries true shows
            // the series and hides the skills and the set-effect button.
            cardSkillParts.SetActive(!isSeries);
            seriesParts.gameObject.SetActive(isSeries);
            protecterSetChangeButton.SetActive(!isSeries);
        }
        #endregion

        /// <summary>
        /// ストーリーボタンの表示・非表示
        /// </summary>
        /// <param name="isActive">表示するかどうかのflag </param>
        public void ActivateStoryParts(bool isActive)
        {
           // Toggles only the container; the buttons inside keep their own states.
           storyChangeButtonParts.SetActive(isActive);
        }

        #region Change Story

        /// <summary>
        /// ストーリー文章切替
        /// </summary>
        /// <param name="isCardStory"></param>
        public void OnSetCardStoryParts(bool isCardStory)
        {
            // isCardStory true hides the story button, skills, status and level, and shows the
            // status button for returning. False reverses each of these.
            storyChangeButton.SetActive(!isCardStory);
            cardSkillParts.SetActive(!isCardStory);
            statusChangeButton.SetActive(isCardStory);
            cardStatusParts.SetActive(!isCardStory);
            if (isCardStory)
            {
                // The story object is not activated in this method. Instead, OnCheckStoryOpen is
                // called with it on the ICardDetailEventHandler at BaseController.Instance's
                // GameObject.
                ExecuteEvents.Execute<ICardDetailEventHandler>(
                    BaseController.Instance.gameObject, null,
                    (controller, edata) =>
                    {
                        controller.OnCheckStoryOpen(cardStoryParts.gameObject);
                    }
                    );
            }
            else
            {
                // Closing deactivates the story object directly.
                cardStoryParts.gameObject.SetActive(isCardStory);
            }

            LevelParts.SetActive(!isCardStory);
        }
        #endregion

        /// <summary>
        /// ロックボタンの表示・非表示
        /// </summary>
        /// <param name="isActive">表示するかどうかのflag </param>
        public void ActivateLockIconParts(bool isActive)
        {
            lockIconButtonParts.SetActive(isActive);
        }

        #region Setlock
        /// <summary>
        /// ロック/解除
        /// </summary>
        /// <param name="isLock"></param>
        public void OnSetLockIconButton(bool isLock)
        {
            // The lock icons are not changed here; the request goes to OnSetlockIcon on the
            // handler. ExecuteEvents.Execute reaches only handlers on that one GameObject and
            // passes null event data.
            ExecuteEvents.Execute<ICardDetailEventHandler>(
                BaseController.Instance.gameObject, null,
                (controller, edata) =>
                {
                    controller.OnSetlockIcon(isLock);
                }
                );
        }

        /// <summary>
        /// ロック/解除
        /// </summary>
        /// <param name="isLock"></param>
        public void OnSetLockIcon(bool isLock)
        {
            // Close is shown for locked and open for unlocked; Init calls this with IsProtect.
            lockIconCloseButton.SetActive(isLock);
            lockIconOpenButton.SetActive(!isLock);
        }
        #endregion

        #endregion
    }
}
