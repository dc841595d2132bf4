/*
 * Shows the detail screen for one equipment card: a weapon, a protector or a nightmare. Initialize
 * copies the caller's InitialData into fields. Start shows the transition mask and runs SetData.
 * SetData waits for the card list, builds the card model, picks which card and level decide story
 * unlocking, adds set-series and rarity visuals, initializes cardDetailParts, switches parts by
 * detail type and then starts the transition-in. View callbacks toggle protection through CardApi,
 * unlock stories and open skill popups. Going back either uses the base transition or, when
 * additive, fades out and unloads this scene.
 */
using Alice.Config;
using Alice.Controller.Common;
using Alice.ControllerExtension.Tutorial;
using Alice.EventHandler.Card;
using Alice.EventHandler.Tutorial;
using Alice.Model.Card;
using Alice.Model.Collection;
using Alice.Model.Mst;
using Alice.Model.Skill;
using Alice.Model.Tutorial;
using Alice.Net.Http.Card;
using Alice.View.Card;
using Alice.View.CardDetail;
using Alice.View.Common;
using Alice.View.Tutorial;
using Aries.Common;
using Aries.Http;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Util;

namespace Alice.Controller.Card
{
    public class CardDetailController : BaseController, ICardDetailEventHandler, IMiniTutorialConversationPopupEventHandler, ITransitionInitialize
    {
        protected override BackType ViewBackType
        {
            get { return BackType.NoChange; }
        }

        /// <summary>
        /// Returns false, so the transition-in is started by SetData itself, only after every part
        /// has been initialized.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        /// <summary>
        /// A cardDataId above zero selects an owned card and takes priority. cardMstId is used only
        /// when cardDataId is zero or less. A non-null collectionDataItr changes which card drives
        /// story unlocking.
        /// </summary>
        public class InitialData : BaseController.BaseInitialData
        {
            public int cardMstId;
            public int cardDataId;
            public IEnumerable<CollectionDataModel> collectionDataItr;
            public Action<int, bool> onProtectChanged;
            public bool isLimitStory;
            public bool isAdditive = true;
            public bool isShowProtectIcon = true;
        }

        /// <summary>
        /// Filled only when the card belongs to a set-effect series; otherwise it stays null and is
        /// passed to cardDetailParts.Init as null.
        /// </summary>
        public class EffectSeries
        {
            public string headCardName;
            public string armCardName;
            public string breastCardName;
            public string footCardName;
            public SkillMstModel skillMstModel;
        }

        /// <summary>
        /// evolutionLevel is not read from master data; it is derived from the story's position in
        /// step order by CreateSequencedCardStoryMstModel.
        /// </summary>
        public class SequencedCardStoryMstModel
        {
            public CardStoryMstModel cardStoryMst;
            public int evolutionLevel;
        }

        /// <summary>
        /// SetData casts CardType straight to this enum, so these values must equal the matching
        /// CardType values.
        /// </summary>
        public enum DetailType
        {
            Weapon = 1,
            Protecter = 2,
            Nightmare = 3,
        }

        [SerializeField]
        [Header("装備詳細")]
        private CardDetailParts cardDetailParts;

        [SerializeField]
        [Header("武器スキル詳細")]
        private GameObject cardSkillParts;

        [SerializeField]
        [Header("防具シリーズ詳細")]
        private GameObject seriesParts;

        [SerializeField]
        [Header("ナイトメア詳細")]
        private GameObject artParts;

        [SerializeField]
        private GameObject protecterSetChangeButton;

        [SerializeField]
        private GameObject storyChangeButton;

        [SerializeField]
        private GameObject statusChangeButton;

        [SerializeField]
        private Text titleText;

        [SerializeField]
        private GameObject pageFrontFadeParts;

        [SerializeField]
        private GameObject openStoryEffectPref;

        [SerializeField]
        private GameObject openStoryMask;

        [SerializeField]
        private GameObject[] weaponRarityEffectPrefabs;

        /// <summary>
        /// Overwritten by Initialize. It is only read when cardDataId is not positive.
        /// </summary>
        private int cardMstId = 70;

        private int cardDataId;

        private Action<int, bool> onProtectChanged;

        private bool isShowProtectIcon;

        private CardModel cardModel;

        /// <summary>
        /// The card whose evolution level is compared against story steps; it may be a different
        /// collected card than cardModel.
        /// </summary>
        private CardModel storyCardModel;

        /// <summary>
        /// The level checked against storyCardModel.MaxLevel when deciding whether the even step of
        /// the current evolution is open.
        /// </summary>
        private int storyCardLevel;

        private bool isLimitStory;

        private IEnumerable<CharacterAbilityMstModel> abilityMstItr;

        private IEnumerable<CardStoryMstModel> cardStoryMstItr;

        private SetEffectSeriesMstModel setEffectSeriesMst;

        private IEnumerable<CollectionDataModel> collectionDataItr;

        private EffectSeries effectSeries;

        private DetailType detailType;

        private IEnumerable<SequencedCardStoryMstModel> sequencedStoryMstItr;

        private GameObject rarityEffectObject;

        private bool isAdditive = true;

        private Deck.DeckEditingControllerExtension deckEditingControllerExtension;

        /// <summary>
        /// If data is not a CardDetailController.InitialData, every field keeps its default, for
        /// example isAdditive true and cardDataId 0.
        /// </summary>
        public override void Initialize(BaseController.BaseInitialData data)
        {
            CardDetailController.InitialData initialData = data as CardDetailController.InitialData;
            if (initialData == null)
            {
                return;
            }

            this.cardMstId = initialData.cardMstId;
            this.cardDataId = initialData.cardDataId;
            this.collectionDataItr = initialData.collectionDataItr;
            this.isAdditive = initialData.isAdditive;
            this.onProtectChanged = initialData.onProtectChanged;
            this.isShowProtectIcon = initialData.isShowProtectIcon;
            this.isLimitStory = initialData.isLimitStory;
        }

        private void Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            StartCoroutine(this.SetData());
        }

        private IEnumerator SetData()
        {
            // PreTransitionSequence uses this component, so it depends on SetData having reached
            // this line.
            this.deckEditingControllerExtension = GetComponent<Deck.DeckEditingControllerExtension>();

            var isFinishCardModelList = false;
            // The card list must be loaded before the lookups below; on error the wait ends too,
            // after the error popup.
            StartCoroutine(AriesSingleton<CardDataModelRepository>.Instance.GetCardModelList(res => { isFinishCardModelList = true; }, OnShowErrorPopup));
            yield return new WaitUntil(() => isFinishCardModelList);

            // Example: cardDataId 0 and cardMstId 5 builds a fresh model from master 5 with
            // MakeCardModel, and the card counts as not owned.
            CardDataModel cardDataModel = null;
            if (this.cardDataId > 0)
            {
                cardDataModel = AriesSingleton<CardDataModelRepository>.Instance.GetByCardDataId(this.cardDataId);
                this.cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardDataModel);
            }
            else if (this.cardMstId > 0)
            {
                this.cardModel = AriesSingleton<CardModelRepository>.Instance.MakeCardModel(this.cardMstId);
            }
            else
            {
                // With neither id positive there is nothing to show, so the screen leaves for
                // Mypage and stops all further setup.
                OnTransitionSceneStart(AppDefine.SceneType.Mypage.ToString(), true);
                yield break;
            }

            // The nightmare tutorial popup is offered only for Art cards, and only when
            // SetupMiniTutorial returns data. WhenMiniTutorialConversationFinished closes it.
            if (this.cardModel.CardType == CardType.Art)
            {
                var initData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.NightmareDetailTutorial);
                if (initData != null)
                {
                    base.OnShowPopup("MiniTutorialPopupParts", initData);
                }
            }

            // Whether this list is empty decides if the story parts are active. The list is also
            // the source for the step-ordered story sequence.
            this.cardStoryMstItr = AriesSingleton<CardStoryMstModelRepository>.Instance.GetItrByCardUniqueId(this.cardModel.CardUniqueId);

            this.setEffectSeriesMst = AriesSingleton<SetEffectSeriesMstModelRepository>.Instance.GetContainsSetEffectSeriesId(this.cardModel.SetEffectSeriesId);
            if (this.setEffectSeriesMst != null)
            {
                this.effectSeries = new EffectSeries()
                {
                    headCardName = this.setEffectSeriesMst.HeadName,
                    armCardName = this.setEffectSeriesMst.ArmName,
                    breastCardName = this.setEffectSeriesMst.BreastName,
                    footCardName = this.setEffectSeriesMst.FootName,
                    skillMstModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(this.setEffectSeriesMst.SkillMstId),
                };
            }

            if (this.collectionDataItr != null)
            {
                // Each collection entry is mapped to its master, and the one with the highest
                // evolution level becomes the story card. Example: entries at evolution levels 0,
                // 1 and 2 pick the level-2 master, and its entry's ObjectMaxLv becomes the story
                // level.
                var collectionCardMstItr = this.collectionDataItr.Select(x => AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(x.ObjectId));
                var storyCardMstId = collectionCardMstItr.OrderByDescending(x => x.cardMstRecord.evolutionLevel).FirstOrDefault().CardMstId;
                this.storyCardModel = AriesSingleton<CardModelRepository>.Instance.MakeCardModel(storyCardMstId);
                this.storyCardLevel = this.collectionDataItr.FirstOrDefault(x => x.ObjectId == storyCardMstId).ObjectMaxLv;
            }
            else
            {
                this.storyCardModel = this.cardModel;
                // A limited story pins the level to 1, so at the card's own evolution level only
                // the odd steps can count as open.
                if (this.isLimitStory)
                {
                    this.storyCardLevel = 1;
                }
                else
                {
                    this.storyCardLevel = this.cardModel.Level;
                }
            }

            this.detailType = (DetailType)this.cardModel.CardType;

            // レア度4以上の場合レア度エフェクトを付ける
            if ((int)this.cardModel.cardMstModel.Rarity >= 4)
            {
                // The prefab index is rarity minus 4: rarity 4 uses element 0 and rarity 5 uses
                // element 1. The array needs one prefab for each rarity of 4 or more.
                rarityEffectObject = Instantiate(weaponRarityEffectPrefabs[(int)cardModel.cardMstModel.Rarity - 4]);
                rarityEffectObject.transform.SetParent(pageFrontFadeParts.transform, false);
            }

            // The final argument tells the parts whether this is an owned card (cardDataId above
            // zero).
            this.cardDetailParts.Init(this.cardModel, this.cardStoryMstItr, this.storyCardModel, this.storyCardLevel, this.effectSeries, this.cardDataId > 0);
            this.SetCardTypeViewParts();
            // The transition-in starts at the end of the frame in which the parts were set up.
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
            yield break;
        }

        /// <summary>
        /// Series parts are always hidden here. Skill parts show for every type except Nightmare.
        /// The lock icon needs both an owned card and isShowProtectIcon.
        /// </summary>
        private void SetCardTypeViewParts()
        {
            // 基本
            this.protecterSetChangeButton.SetActive(this.detailType == DetailType.Protecter);
            this.artParts.SetActive(this.detailType == DetailType.Nightmare);

            // 共通
            this.cardDetailParts.ActivateStoryParts(this.cardStoryMstItr.Count() > 0);
            this.cardDetailParts.ActivateLockIconParts(this.cardDataId > 0 && this.isShowProtectIcon);

            this.cardSkillParts.SetActive(this.detailType != DetailType.Nightmare);

            // 武器
            this.seriesParts.SetActive(false);
            if (this.detailType == DetailType.Weapon)
            {
                this.titleText.text = "武器資料";
                // Weapons also pass false to OnSetCardStoryParts; the other types leave that call
                // out.
                this.cardDetailParts.OnSetCardStoryParts(false);
            }
            // 防具
            else if (this.detailType == DetailType.Protecter)
            {
                this.titleText.text = "防具資料";
            }
            // ナイトメア
            else if (this.detailType == DetailType.Nightmare)
            {
                this.titleText.text = "夢魘資料";
            }
        }

        public void OnSetlockIcon(bool isLock)
        {
            // On success the model is reloaded from the repository, so IsProtect reflects the
            // stored card data before the icon and the caller are updated. On failure the error
            // popup shows and cardModel is unchanged.
            CardApi.ProtectCard(this.cardModel.CardDataId, isLock, res =>
            {
                this.cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(AriesSingleton<CardDataModelRepository>.Instance.GetByCardDataId(res.cardData.cardDataId));
                this.cardDetailParts.OnSetLockIcon(cardModel.IsProtect);

                if (this.onProtectChanged != null)
                {
                    // Receives the card data id echoed back in the response, together with the new
                    // protect state.
                    this.onProtectChanged(res.cardData.cardDataId, this.cardModel.IsProtect);
                }
            }, OnShowErrorPopup);
        }

        public void OnCheckStoryOpen(GameObject cardStoryParts)
        { 
            // Steps are numbered from storyCardModel, not cardModel, so collection data or a
            // limited story changes what counts as open.
            var cardMstItr = AriesSingleton<CardMstModelRepository>.Instance.GetItrByUniqueID(this.storyCardModel.CardUniqueId);
            this.sequencedStoryMstItr = this.CreateSequencedCardStoryMstModel(cardMstItr);

            if (sequencedStoryMstItr.Count() > 0)
            {

                // A step counts as open when its evolution level is below the story card's, or
                // equal to it and either odd or backed by a max-level card. The last match in step
                // order is the highest open step. Example: steps 1–6 map to levels 0,0,1,1,2,2, so
                // a level-1 card below max opens up to step 3, and at max up to step 4.
                var step = this.sequencedStoryMstItr
                    .Where(
                        x => x.evolutionLevel < this.storyCardModel.EvolutionLevel ||
                        (x.evolutionLevel == this.storyCardModel.EvolutionLevel &&
                         (this.storyCardLevel >= this.storyCardModel.MaxLevel || x.cardStoryMst.Step % 2 == 1)))
                    .LastOrDefault().cardStoryMst.Step;

                if (this.cardDataId > 0)
                {
                    // Only a step beyond OpenedStoryStep is sent to the server, so a story already
                    // opened shows at once without the effect.
                    if (step > this.cardModel.OpenedStoryStep)
                    {
                        // 初開放でテロップ表示
                        CardApi.UpdateCardStoryStep(this.cardModel.CardDataId, step, (a) => {
                            StartCoroutine(OpenStoryAsync(cardStoryParts));
                        }, null);
                    }
                    else
                    {
                        cardStoryParts.SetActive(true);
                    }
                }
                else
                {
                    // A card that is not owned has no stored story step, so its story parts are
                    // shown directly.
                    cardStoryParts.SetActive(true);
                }

            }
        }

        /// <summary>
        /// The card is reloaded from the repository so the updated story step is read, and story
        /// card and level are reset to the owned card's own. The mask stays active and the story
        /// parts stay hidden until the effect object has been destroyed.
        /// </summary>
        private IEnumerator OpenStoryAsync(GameObject cardStoryParts)
        {
            CardDataModel cardDataModel = null;
            cardDataModel = AriesSingleton<CardDataModelRepository>.Instance.GetByCardDataId(this.cardDataId);
            this.cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardDataModel);
            this.storyCardModel = this.cardModel;
            this.storyCardLevel = this.cardModel.Level;

            var openStoryEffectObj = Instantiate(openStoryEffectPref);
            openStoryEffectObj.transform.SetParent(pageFrontFadeParts.transform, false);
            openStoryEffectObj.transform.localPosition = Vector3.zero;
            openStoryMask.SetActive(true);

            yield return new WaitWhile(() => openStoryEffectObj != null);
            openStoryMask.SetActive(false);
            cardStoryParts.SetActive(true);
        }

        // ストーリーリストを為に変換
        private IEnumerable<SequencedCardStoryMstModel> CreateSequencedCardStoryMstModel(IEnumerable<CardMstModel> cardMstItr)
        {
            // Sorted by Step, each pair of consecutive steps shares one evolution level through
            // index / 2: indexes 0 and 1 give 0, and 2 and 3 give 1. The result is lazy, so every
            // Count or Where on it re-runs this query.
            return cardStoryMstItr.OrderBy(x => x.Step).Select((elem, index) =>
            {
                var sequencedCardStoryMst = new SequencedCardStoryMstModel();
                sequencedCardStoryMst.cardStoryMst = elem;
                sequencedCardStoryMst.evolutionLevel = index / 2;
                return sequencedCardStoryMst;
            });
        }

        public override void OnShowPopup(string pagePopupName, Action callback)
        {
            switch (pagePopupName)
            {
                // Both skill popups receive the current cardModel, which reflects any reload after
                // a protect change or story unlock.
                case "CommonCardSkillPopUpParts":
                    {
                        var initData = new CommonCardSkillPopUp.InitialData()
                        {
                            cardModel = this.cardModel,
                        };
                        base.OnShowPopup<CommonCardSkillPopUp.InitialData>(pagePopupName, initData);
                        break;
                    }

                case "CommonArtSkillPopUpParts":
                    {
                        var initData = new CommonArtSkillPopUpParts.InitialData()
                        {
                            cardModel = this.cardModel,
                        };
                        base.OnShowPopup<CommonArtSkillPopUpParts.InitialData>(pagePopupName, initData);
                        break;
                    }

                default:
                    // Other popups open without initial data.
                    base.OnShowPopup(pagePopupName);
                    break;
            }
        }

        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            // The path depends on the isAdditive field set by Initialize, not on the argument.
            if (!this.isAdditive)
                base.OnTransitionSceneBackStart(isAdditive);
            else
                StartCoroutine(DetailSequence<BaseController>());
        }

        /// <summary>
        /// The sequence shows the mask, hides the rarity effect, fades the card parts and runs the
        /// transition-out. After TransitionTime it unloads this scene by build index and frees
        /// unused assets. It then reactivates aliveSceneObj and makes its BaseController the
        /// current instance.
        /// </summary>
        private IEnumerator DetailSequence<ControllerType>() where ControllerType : BaseController, ITransitionInitialize
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // レアリティエフェクト
            if (rarityEffectObject != null)
            {
                rarityEffectObject.SetActive(false);
            }

            // カードの部分をフェードアウト
            ColorUtil.FadeOutAll(frontSpriteParts.transform.parent.gameObject);
            StartTransitionOutAnimation();
            
            yield return new WaitForSeconds(TransitionTime);
            SceneManager.UnloadScene(this.gameObject.scene.buildIndex);
            Resources.UnloadUnusedAssets();
            aliveSceneObj.SetActive(true);
            instance = aliveSceneObj.GetComponent<BaseController>();
        }

        /// <summary>
        /// The rarity effect is hidden before the deck editing extension found in SetData takes
        /// over the transition.
        /// </summary>
        public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
        {
            // レアリティエフェクト
            if (rarityEffectObject != null)
            {
                rarityEffectObject.SetActive(false);
            }

            deckEditingControllerExtension.PreTransitionSequence(sceneName, transitionSequence);
        }

        public void WhenMiniTutorialConversationFinished()
        {
            // Closes the mini tutorial popup opened in SetData once its conversation ends.
            OnHidePopup(popupList.Popup);
        }
    }
}
