/*
 * Runs the limit break screen for one base card and a list of material card ids. Start loads the
 * user and the card list in parallel and resolves the stored base card id. It then either sends
 * the player back to base selection or, when materials are present, asks the server for a preview.
 * The preview's cost and results feed the confirm view, material list, status panels and card
 * frame. Executing calls the server, clears the materials, plays a timed effect and, once the
 * player skips, reopens this scene. Card clicks lead to material selection, and card presses lead
 * to detail views.
 */
using Aries.Common;
using Alice.Controller.Card;
using Alice.Controller.Common;
using Alice.EventHandler.Card;
using Alice.EventHandler.LimitBreak;
using Alice.Manager.Bgm;
using Alice.Model.Card;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Card;
using Alice.Util;
using Alice.View.Card;
using Alice.View.CardMerge;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.LimitBreak;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using Alice.Config;

namespace Alice.Controller.LimitBreak
{
    public class LimitBreakController : BaseController, ICardViewClickEventHandler, ILimitBreakExecuteEventHandler
    {
        [SerializeField]
        private LimitBreakConfirmView limitBreakConfirmView;

        [SerializeField]
        private LimitBreakIcon limitBreakIcon;

        [SerializeField]
        private CardMergeEffectView cardMergeEffectParts;

        [SerializeField]
        private BaseCardFrame baseCardFrame;

        [SerializeField]
        private LimitBreakMaterial limitBreakMaterial;

        [SerializeField]
        private LimitBreakCardStatus limitBreakCardStatus;
        
        [SerializeField]
        private LimitBreakSkillStatus limitBreakSkillStatus;

        [SerializeField]
        private GameObject effectMaskImage;

        private CardModel baseCardModel;
        private List<CardModel> cardModelList;
        /// <summary>
        /// Set from InitialData in Initialize. The list reference is stored rather than copied, so
        /// clearing it after a successful limit break also empties the caller's list.
        /// </summary>
        private List<int> materialCardDataIdList = new List<int>();
        private UserModel userModel;
        /// <summary>
        /// Server preview of cost and results. It stays null when there are no materials, and the
        /// popup and panels then receive null.
        /// </summary>
        private CardPreLimitBreakLogDataModel cardPreLimitBreakLogDataModel;
        /// <summary>
        /// Set by OnEffectSkip. The animation sequence waits on it before leaving the effect.
        /// </summary>
        private bool isSkipped;

        RenvaNix.Config.ICommonSeConfig commonSeSoundConfig;

        /// <summary>
        /// False, because Start starts the transition-in animation itself once the data is loaded.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        public override void Initialize(BaseInitialData data)
        {
            var initData = data as InitialData;
            if (initData == null) return;
            materialCardDataIdList = initData.cardDataIdList;
        }

        IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            // Read before waiting for data; 0 means no base card has been stored.
            var cardDataId = AriesSingleton<CardDataModelRepository>.Instance.GetLimitBreakBaseCardDataId();
            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(res => userModel = res, OnShowErrorPopup));
            StartCoroutine(AriesSingleton<CardModelRepository>.Instance.GetCardModelList(res => cardModelList = res, OnShowErrorPopup));
            commonSeSoundConfig = Aries.Common.DefaultContainer.Resolve<RenvaNix.Config.ICommonSeConfig>();
            // Both requests run as parallel coroutines, and the rest of Start needs both results.
            yield return new WaitWhile(() => cardModelList == null || userModel == null);

            if (cardDataId != 0)
            {
                baseCardModel = cardModelList.Where(model => model.CardDataId == cardDataId).FirstOrDefault();
            }

            CardBaseSelectionController.BACK_TO_MERGE_MENU = false;

            // Falls back to base selection on the LimitBreak page in three cases: no id is stored,
            // the id matches no owned card, or the card is already at its maximum limit break
            // count. The flag is set true only on this path.
            if (cardDataId == 0 || baseCardModel == null || baseCardModel.IsMaxLimitBreakCount())
            {
                CardBaseSelectionController.BACK_TO_MERGE_MENU = true;
                RemoveCurrentQueueData();
                OnTransitionSceneStart<CardBaseSelectionController>(
                        AppDefine.SceneType.CardBaseSelection.ToString(),
                        new CardBaseSelectionController.InitialData(CardBaseSelectionController.PageType.LimitBreak),
                        null,
                        TransitionTime);
                yield break;
            }
            // Stores the resolved id again, so that reentering this screen, for example after
            // material selection, finds the same base card.
            AriesSingleton<CardDataModelRepository>.Instance.SetLimitBreakBaseCardDataId(baseCardModel.CardDataId);

            // popup
            limitBreakConfirmView.Initialize(baseCardModel.CardType);

            if (cardDataId != 0 && materialCardDataIdList.Count > 0)
            {
                // The preview needs at least one material, and the panels are filled only in its
                // success callback.
                CardApi.PreLimitBreak(baseCardModel.CardDataId, materialCardDataIdList.ToArray(), res =>
                {
                    StartTransitionInAnimation();
                    cardPreLimitBreakLogDataModel = AriesSingleton<CardPreLimitBreakLogDataModelFactory>.Instance.Create(res.preLimitBreakLogData);

                    // Enabled only when gold strictly exceeds the cost: gold 1000 with cost 1000
                    // leaves the button disabled.
                    limitBreakConfirmView.SetCardLimitBreakButton(userModel.Gold > cardPreLimitBreakLogDataModel.CostMoney);
                    limitBreakMaterial.Initialize(cardPreLimitBreakLogDataModel.CostMoney, GetSelectedCardModelList(), baseCardModel);
                    limitBreakCardStatus.Initialize(baseCardModel, cardPreLimitBreakLogDataModel);
                    limitBreakSkillStatus.Initialize(baseCardModel, cardPreLimitBreakLogDataModel);
                    baseCardFrame.Initialize(baseCardModel, cardPreLimitBreakLogDataModel);
                }, err =>
                {
                    OnShowErrorPopup(err, () =>
                    {
                        // Once the error popup is closed, the LimitBreak scene is opened again.
                        OnTransitionSceneStart(AppDefine.SceneType.LimitBreak.ToString(), true);
                    });
                });
            }
            else
            {
                StartTransitionInAnimation();

                // Without materials the button stays off, the cost shows 0 and the panels get no
                // preview.
                limitBreakConfirmView.SetCardLimitBreakButton(false);
                limitBreakMaterial.Initialize(0, GetSelectedCardModelList(), baseCardModel);
                limitBreakCardStatus.Initialize(baseCardModel, null);
                limitBreakSkillStatus.Initialize(baseCardModel, null);
                baseCardFrame.Initialize(baseCardModel, null);
            }
            yield return new WaitForEndOfFrame();
            // Runs after the first frame in both branches. In the preview branch, the response
            // callback also calls it when the reply arrives.
            StartTransitionInAnimation();
        }

        private List<CardModel> GetSelectedCardModelList()
        {
            // Keeps the order of the id list. An id with no matching owned card becomes a null
            // entry.
            return materialCardDataIdList.Select(selectedCardDataId => GetCardModel(selectedCardDataId)).ToList();
        }

        private CardModel GetCardModel(int cardDataId)
        {
            return cardModelList.FirstOrDefault(cardModel => cardModel.CardDataId == cardDataId);
        }

        public void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // Clicking the base card itself does nothing. Any other card opens material selection
            // with the current materials and the base id.
            if (cardDataId == baseCardModel.CardDataId)
            {
                return;
            }

            var pageType = CardMaterialSelectionController.PageType.LimitBreakWeapon;
            // Art uses the art page. Weapon and every other card type keep the weapon page set
            // above.
            switch (baseCardModel.CardType)
            {
                case CardType.Weapon:
                    pageType = CardMaterialSelectionController.PageType.LimitBreakWeapon;
                    break;
                case CardType.Art:
                    pageType = CardMaterialSelectionController.PageType.LimitBreakArt;
                    break;
            }

            var initialData = new CardMaterialSelectionController.InitialData(materialCardDataIdList, baseCardModel.CardDataId, pageType);
            OnTransitionSceneStart<CardMaterialSelectionController>(
                AppDefine.SceneType.CardMaterialSelection.ToString(),
                initialData,
                null,
                TransitionTime);
        }

        public void OnEffectSkip()
        {
            isSkipped = true;
        }

        public void OnLimitBreakExecute()
        {
            Debug.Log("LimitBreakExecute");
            // The mask covers the screen during the request and the effect. It is hidden again
            // only when the server reports failure.
            effectMaskImage.SetActive(true);
            CardApi.LimitBreak(baseCardModel.CardDataId, materialCardDataIdList.ToArray(), res =>
            {
                if (res.success)
                {
                    var cardLimitBreakLogDataModel = AriesSingleton<CardLimitBreakLogDataModelFactory>.Instance.Create(res.logData);
                    // Cleared on success only; on failure the selection is kept.
                    materialCardDataIdList.Clear();
                    cardMergeEffectParts.InitializeLimitBreak(baseCardModel, cardLimitBreakLogDataModel);
                    StartCoroutine(LimitBreakAnimationSequence());
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeLimitBreakAnimation, false);
                }
                else
                {
                    effectMaskImage.SetActive(false);
                    OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(res.message, null, null));
                }
            }, OnShowErrorPopup);
        }

        /// <summary>
        /// Timing: the material effect plays for 2 s, then the confirm view and icon animations for
        /// 2 s, then the result effect. The result effect stays until OnEffectSkip sets isSkipped,
        /// after which the LimitBreak scene is opened again.
        /// </summary>
        private IEnumerator LimitBreakAnimationSequence()
        {
            limitBreakMaterial.MaterialEffectAnimation();
            yield return new WaitForSeconds(2f);
            limitBreakConfirmView.Animation();
            limitBreakIcon.ShineAnimation();
            yield return new WaitForSeconds(2f);
            cardMergeEffectParts.gameObject.SetActive(true);
            yield return new WaitUntil(() => isSkipped);
            OnTransitionSceneStart(
                AppDefine.SceneType.LimitBreak.ToString(),
                true
                );
        }

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            // Base selection opens on the LimitBreak page with the base card's type preset. Other
            // scenes go through the base class unchanged.
            if (sceneName == AppDefine.SceneType.CardBaseSelection.ToString())
            {
                var initData = new CardBaseSelectionController.InitialData(CardBaseSelectionController.PageType.LimitBreak);
                initData.cardType = baseCardModel.CardType;
                OnTransitionSceneStart<CardBaseSelectionController>(
                    sceneName,
                    initData,
                    null,
                    TransitionTime);
                return;
            }

            base.OnTransitionSceneStart(sceneName, isAdditive);
        }

        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // An id of 0 is ignored before any lookup.
            if (cardMstId == 0) return;

            var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);

            // Weapons, protectors and arts open the card detail scene additively, without the
            // protect icon. Any other type gets the common object detail popup.
            if (cardModel.CardType == CardType.Weapon
                || cardModel.CardType == CardType.Protector
                || cardModel.CardType == CardType.Art)
            {
                var initialData = new CardDetailController.InitialData
                {
                    cardMstId = cardMstId,
                    cardDataId = cardDataId,
                    isAdditive = true,
                    isShowProtectIcon = false
                };
                OnAliveTransitionSceneStart<CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), initialData, TransitionTime);
                return;
            }

            OnShowPopup(CommonObjectDetailPopupName, new Alice.View.Common.CommonObjectDetailPopup.InitData()
            {
                cardModel = cardModel
            }
            );
        }

        public override void OnShowPopup(string pagePopupName, Action callback)
        {
            switch (pagePopupName)
            {
                case "LimitBreakPopup":
                    // The popup gets the base card and the preview data, which is null when no
                    // preview was requested.
                    OnShowPopup<LimitBreakPopupView.InitData>(pagePopupName, new LimitBreakPopupView.InitData(baseCardModel, cardPreLimitBreakLogDataModel));
                    break;
                default:
                    // Other popup names go to the base class with a null callback.
                    base.OnShowPopup(pagePopupName, null);
                    break;
            }
        }

        public class InitialData : BaseController.BaseInitialData
        {
            /// <summary>
            /// Material card data ids; Initialize keeps this same list object.
            /// </summary>
            public List<int> cardDataIdList;

            public InitialData(List<int> cardDataIdList)
            {
                this.cardDataIdList = cardDataIdList;
            }
        }
    }
}
