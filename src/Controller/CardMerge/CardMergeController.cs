/*
 * Runs the card-merge screen. Start loads the user and the owned cards in parallel and looks up
 * the base card id stored in CardDataModelRepository. It then fills the confirm, status, skill,
 * frame and material panels, and fetches a pre-merge preview when materials were handed in through
 * Initialize. OnExecute starts MergeSequence, which sends the merge request while
 * MergeAnimationSequence plays, shows the result effects, waits for a tap and reloads the
 * CardMerge scene. materialCardDataIdList is the shared state: Initialize sets it, Start and
 * OnClickCard read it, and a successful merge clears it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Manager.Sound;
using Alice.Controller.Common;
using Alice.Controller.Card;
using Alice.Config;
using Alice.Model.Mst;
using Alice.Model.Card;
using Alice.Model.User;
using Alice.Model.CardMerge;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.CardMerge;
using Alice.Net.Http.CardMerge;
using Alice.ControllerExtension.Tutorial;
using Alice.EventHandler.Card;
using Alice.EventHandler.CardMerge;
using Aries.Common;
using RenvaNix.Core.Common;

namespace Alice.Controller.CardMerge
{
    /// <summary>
    /// Receives card click, card press and merge-execute callbacks through the two handler
    /// interfaces, and overrides BaseController transition and popup hooks to add merge-specific
    /// data.
    /// </summary>
    public class CardMergeController : BaseController, ICardViewClickEventHandler, ICardMergeExecuteEventHandler
    {
        #region SerializeField

        #region Views

        [SerializeField]
        CardMergeConfirmView cardMergeConfirmView;

        [SerializeField]
        Transform cardMergeEffectConteiner;

        /// <summary>
        /// Loaded from Resources only on the first great success and parented to
        /// cardMergeEffectConteiner, then reused by later merges in this instance.
        /// </summary>
        GameObject cardMergeGreatSuccessEffect;

        /// <summary>
        /// Loaded on the first MergeSequence and kept, so repeated merges reuse the same object
        /// instead of instantiating again.
        /// </summary>
        GameObject cardMergeStatusEffectParts;

        [SerializeField]
        CardMergeStatus cardMergeStatus;

        [SerializeField]
        CardMergeSkillStatus cardMergeSkillStatus;

        [SerializeField]
        CardMergeMaterial cardMergeMaterial;

        [SerializeField]
        BaseCardFrame baseCardFrame;

        [SerializeField]
        GameObject effectMaskImage;

        [SerializeField]
        GameObject tutorialButtonAnimation;

        #endregion

        #endregion

        #region Private Member

        CardModel baseCardModel;
        List<CardModel> cardModelList;
        UserModel userModel;
        CardPreMergeDataModel cardPreMergeDataModel;

        /// <summary>
        /// Starts empty, so Start and GetSelectedCardModelList still work when Initialize gets no
        /// InitialData. Initialize then assigns the list object it was given.
        /// </summary>
        List<int> materialCardDataIdList = new List<int>();

        /// <summary>
        /// Set inside the merge success callback and read only after apiFinished becomes true, so
        /// it already reflects the current merge when checked.
        /// </summary>
        bool isMergeGreatSuccess;

        /// <summary>
        /// Serves two purposes in MergeSequence: it first cuts the animation wait short, then it is
        /// reset and acts as the tap that leaves the result screen.
        /// </summary>
        bool isSkipped;

        #endregion

        #region SoundConfig

        RenvaNix.Config.ICommonSeConfig commonSeSoundConfig;

        #endregion

        #region InitialData

        /// <summary>
        /// Carries the material card data ids chosen on the material selection screen back into
        /// this controller.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public List<int> cardDataIdList;

            public InitialData(List<int> cardDataIdList)
            {
                this.cardDataIdList = cardDataIdList;
            }
        }

        #endregion

        #region BaseController

        /// <summary>
        /// Start calls StartTransitionInAnimation itself at its end, after the data and the
        /// optional preview have loaded.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        /// <summary>
        /// A null argument or any other BaseInitialData type leaves the material list at its empty
        /// default.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;

            if (initialData == null)
                return;

            materialCardDataIdList = initialData.cardDataIdList;
        }

        #endregion

        //协程
        IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // 0 means no base card has been stored.
            var baseCardDataId = AriesSingleton<CardDataModelRepository>.Instance.GetCardMergeBaseCardDataId();

            // The user load and the card load run as separate coroutines; the WaitWhile below
            // joins them by polling until both fields are non-null.
            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(
                (UserModel res) => userModel = res, OnShowErrorPopup));

            // カードデータリポジトリ取得
            StartCoroutine(AriesSingleton<CardModelRepository>.Instance.GetCardModelList(
                (List<CardModel> res) => cardModelList = res, OnShowErrorPopup));

            commonSeSoundConfig = Aries.Common.DefaultContainer.Resolve<RenvaNix.Config.ICommonSeConfig>();

            yield return new WaitWhile(() => cardModelList == null || userModel == null);

            if (baseCardDataId != 0)
            {
                // FirstOrDefault yields null if the stored id is not among the loaded cards, which
                // the next check treats the same as id 0.
                baseCardModel = cardModelList.Where(model => model.CardDataId == baseCardDataId).FirstOrDefault();
            }

            // 基礎カードがない場合は、基礎カード選択画面へ戻る。
            if (baseCardDataId == 0 || baseCardModel == null)
            {
                RemoveCurrentQueueData();
                OnTransitionSceneStart<CardBaseSelectionController>(AppDefine.SceneType.CardBaseSelection.ToString(), new CardBaseSelectionController.InitialData(CardBaseSelectionController.PageType.Merge), null, 0.3f);
                yield break;
            }

            AriesSingleton<CardDataModelRepository>.Instance.SetCardMergeBaseCardDataId(baseCardModel.CardDataId);

            // True only when materials were handed in. When it is false, the status panels show
            // the base card as it is; otherwise they are filled by the preview callback.
            bool didSelected = materialCardDataIdList.Count > 0;
            cardMergeConfirmView.Initialize(baseCardModel.CardType, didSelected);   //决定强画

            // 素材がまだ設定されていない場合のみ、強化状態を表示する
            if (!didSelected)
            {
                cardMergeStatus.Initialize(baseCardModel);  //强化状态
                cardMergeSkillStatus.Initialize(baseCardModel);
            }
            baseCardFrame.Initialize(baseCardModel); //兵装
            cardMergeMaterial.Initialize(GetSelectedCardModelList());  //卡片素材区

            //事先强画接口
            if (baseCardDataId != 0 && materialCardDataIdList.Count > 0)
            {
                // Captured by both callbacks so the coroutine can wait for the asynchronous API.
                bool apiFinished = false;

                CardMergeApi.PreMerge(baseCardDataId, materialCardDataIdList.ToArray(),
                    (CardPreMergeRes res) =>
                    {
                        cardPreMergeDataModel = AriesSingleton<CardPreMergeDataModelFactory>.Instance.Create(res.preMergeData);
                        cardMergeStatus.PreMerge(cardPreMergeDataModel, baseCardModel);
                        cardMergeSkillStatus.PreMerge(cardPreMergeDataModel, baseCardModel);

                        // メダル計算
                        int count = 0;
                        // Example: three materials with medal counts 0, 2 and 1 give count 3,
                        // which is passed to the material panel together with the preview.
                        var models = AriesSingleton<CardModelRepository>.Instance.GetCardModelItrByCardDataIdList(materialCardDataIdList).ToList();
                        foreach (var material in models)
                        {
                            // 素材ありの場合の所持メダル計算
                            count += material.MedalCount;
                        }
                        cardMergeMaterial.PreMerge(cardPreMergeDataModel, count);

                        apiFinished = true;
                    },
                    (IEnumerable<Aries.Http.TelvonexResError> err) =>
                    {
                        apiFinished = true;
                        // After the error popup, the callback reloads the CardMerge scene
                        // additively through the overridden OnTransitionSceneStart.
                        OnShowErrorPopup(err, () => OnTransitionSceneStart(AppDefine.SceneType.CardMerge.ToString(), true));
                    });

                yield return new WaitUntil(() => apiFinished);
            }

            // On the first visit, the tutorial button animation is shown, and the transition-in
            // starts from the tutorial completion callback instead of right away.
            if (!MiniTutorialControllerExtension.hasFinishMiniTutorial(Alice.Model.Tutorial.MiniTutorialType.CardMergeTutorial))
            {
                tutorialButtonAnimation.SetActive(true);

                MiniTutorialControllerExtension.FinishMiniTutorialByType(Alice.Model.Tutorial.MiniTutorialType.CardMergeTutorial, ()=>StartTransitionInAnimation());
            }
            else
            {
                yield return new WaitForEndOfFrame();
                StartTransitionInAnimation();
            }
        }

        public void OnExecute()
        {
            // The scene mask blocks input while the request runs; success, rejection and error
            // callbacks each hide it.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            StartCoroutine(MergeSequence());
        }

        // For Animation
        public void OnEffectSkip()
        {
            isSkipped = true;
        }

        // 強化结果流程
        IEnumerator MergeSequence()
        {
            if (cardMergeStatusEffectParts == null)
            {
                cardMergeStatusEffectParts = Instantiate(Resources.Load("Prefab/Alice/Card/CardMergeStatusEffectParts")) as GameObject;
                cardMergeStatusEffectParts.transform.SetParent(cardMergeEffectConteiner, false);
            }

            // Covers the screen during the effect; both failure paths turn it off again.
            effectMaskImage.SetActive(true);

            // 强化实行api
            bool apiFinished = false;
            bool mergeSucceeded = false;
            // Sends the base card id and the current materials. All three outcomes (success,
            // server rejection, transport error) set apiFinished, so MergeSequence cannot stall on
            // the reply.
            CardMergeApi.Merge(baseCardModel.CardDataId, materialCardDataIdList.ToArray(),
                (res) =>
                {
                    if (res.success)
                    {
                        var mergeLog = AriesSingleton<CardMergeLogDataModelFactory>.Instance.Create(res.mergeLogData);

                        // 最新の材料リストにする
                        materialCardDataIdList.Clear();

                        //ステータス画面演出のパーツ作成
                        cardMergeStatusEffectParts.GetComponent<CardMergeEffectView>().Initialize(
                            baseCardModel,
                            mergeLog,
                            (mergeLog.AfterLevel > baseCardModel.Level),
                            (mergeLog.AfterFrontSkillLevel > baseCardModel.FrontSkillLevel ||
                            mergeLog.AfterAutoSkillLevel > baseCardModel.AutoSkillLevel ||
                            mergeLog.AfterQuestSkillLevel > baseCardModel.QuestSkillLevel ||
                            mergeLog.AfterProtectorSkillLevel > baseCardModel.ProtectorSkillLevel),
                            mergeLog.IsMergeGreatSuccess);

                        // 強化大成功のパーツ
                        isMergeGreatSuccess = mergeLog.IsMergeGreatSuccess;

                        mergeSucceeded = true;
                        apiFinished = true;
                        SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                    }
                    else
                    {
                        effectMaskImage.SetActive(false);
                        // On a server-side rejection, res.message is shown and mergeSucceeded
                        // stays false, so MergeSequence ends after the animation wait.
                        OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName,
                            new GeneralPopupView.InitData(res.message, null, null), null);
                        apiFinished = true;
                        SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                        return;
                    }
                }, (res) =>
                {
                    effectMaskImage.SetActive(false);
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                    // For a transport error, the text of the first error in the sequence is shown.
                    OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName,
                        new GeneralPopupView.InitData(res.FirstOrDefault().ToString(), null, null), null);
                    apiFinished = true;
                    return;
                });

            bool animationFinished = false;
            // The animation starts at once and runs in parallel with the request; its callback
            // only sets a flag.
            StartCoroutine(MergeAnimationSequence(() => animationFinished = true));

            // The sound is started once the server reply has arrived, so the merge result is known
            // at this point.
            yield return new WaitUntil(() => apiFinished);
            // The sound choice depends on isMergeGreatSuccess, which is why it is made only after
            // the reply.
            if (isMergeGreatSuccess)
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeMergeGreatSuccessAnimation, false);
            }
            else
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeCardMergeAnimation, false);
            }
            // Waits for both the server reply and either the animation end or a skip tap.
            yield return new WaitUntil(() => apiFinished && (animationFinished || isSkipped));
            // Reset so that the final wait needs a new tap, not the one that skipped the
            // animation.
            isSkipped = false;
            // On failure the popup is already up and the effect mask is off, so the screen simply
            // stays where it was.
            if (!mergeSucceeded)
                yield break;

            if (isMergeGreatSuccess)
            {
                if (cardMergeGreatSuccessEffect == null)
                {
                    cardMergeGreatSuccessEffect = Instantiate(Resources.Load("Prefab/Alice/Card/CardMergeGreatSuccess")) as GameObject;
                    cardMergeGreatSuccessEffect.transform.SetParent(cardMergeEffectConteiner, false);
                }

                // 强化大成功エフェクト表示
                cardMergeGreatSuccessEffect.SetActive(true);

                // The great-success effect plays alone for two seconds before the status parts
                // appear.
                yield return new WaitForSeconds(2);

                // ステータスパーツを表示
                cardMergeStatusEffectParts.SetActive(true);
            }
            else
            {
                // ステータスパーツを表示
                cardMergeStatusEffectParts.SetActive(true);
            }

            // Taps are only accepted after half a second. The next tap then reloads the CardMerge
            // scene.
            yield return new WaitForSeconds(0.5f);
            yield return new WaitUntil(() => isSkipped);
            OnTransitionSceneStart(AppDefine.SceneType.CardMerge.ToString(), true);
        }

        /// <summary>
        /// Plays the material animation, waits one second, then plays the confirm view animation.
        /// The callback is registered with SetAnimationEnterCallBack for the state named
        /// BaseCardAnimationEnd.
        /// </summary>
        IEnumerator MergeAnimationSequence(System.Action callback)
        {
            cardMergeMaterial.StartMaterialAnimation();
            yield return new WaitForSeconds(1);
            cardMergeConfirmView.Animation();
            SetAnimationEnterCallBack(cardMergeConfirmView.gameObject, "BaseCardAnimationEnd", callback);
        }

        /// <summary>
        /// Intentionally empty; no work is done on animator state exit here.
        /// </summary>
        public override void OnExitState(Animator animator, AnimatorStateInfo state, int layer)
        {
        }

        List<CardModel> GetSelectedCardModelList()
        {
            // Keeps the order of the id list. An id with no matching owned card yields a null
            // entry.
            return materialCardDataIdList.Select(selectedCardDataId => GetCardModel(selectedCardDataId)).ToList();
        }

        CardModel GetCardModel(int cardDataId)
        {
            return cardModelList.Where(cardModel => cardModel.CardDataId == cardDataId).FirstOrDefault();
        }

        #region Callback
        //卡片点击事件 cardMstId:cardId cardDataId:卡片的mergeId
        public void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // Input is masked first, and each early return below hides the mask again.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            // 選択したカードと同じであれば、何もしない
            if (cardDataId == baseCardModel.CardDataId)
            {
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                return;
            }

            // 全ステータスが最大の場合にはモーダル
            if (baseCardModel.IsMaxStatus())
            {
                OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName,
                    new GeneralPopupView.InitData("全等級到達最大", null, null), null);
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                return;
            }

            //当前页面类型
            var pageType = CardMaterialSelectionController.PageType.MergeWeapon;
            switch (baseCardModel.CardType)
            {
                case CardType.Weapon:
                    pageType = CardMaterialSelectionController.PageType.MergeWeapon;
                    break;
                case CardType.Protector:
                    pageType = CardMaterialSelectionController.PageType.MergeProtector;
                    break;
                case CardType.Art:
                    pageType = CardMaterialSelectionController.PageType.MergeArt;
                    break;
                default:
                    break;
            }

            //卡片素材区
            var initData = new CardMaterialSelectionController.InitialData(materialCardDataIdList, baseCardModel.CardDataId, pageType);
            OnTransitionSceneStart<CardMaterialSelectionController>(AppDefine.SceneType.CardMaterialSelection.ToString(), initData, null, TransitionTime);
        }

        //播放退出动画,转换场景 sceneName：转移目标场景
        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            // Transitions to base selection are redirected to carry the Merge page type and the
            // base card's type; every other scene goes through the base behaviour.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            if (sceneName == AppDefine.SceneType.CardBaseSelection.ToString())
            {
                var initData = new CardBaseSelectionController.InitialData(CardBaseSelectionController.PageType.Merge);
                initData.cardType = baseCardModel.CardType;
                base.OnTransitionSceneStart<CardBaseSelectionController>(sceneName, initData, null, TransitionTime);
            }
            else
            {
                base.OnTransitionSceneStart(sceneName, isAdditive);
            }
        }

        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // 0 means there is no card to show, so nothing happens.
            if (cardMstId == 0) return;
            var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);

            CardDetailController.InitialData initialData;
            // Weapon, Protector and Art cards open the detail scene on top of this one; other card
            // types show an object detail popup instead.
            if (cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector || cardModel.CardType == CardType.Art)
            {
                CardDetailController.InitialData data = new CardDetailController.InitialData();
                data.cardMstId = cardMstId;
                data.cardDataId = cardDataId;
                data.isAdditive = true;
                data.isShowProtectIcon = false;
                initialData = data;
                OnAliveTransitionSceneStart<CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), initialData, TransitionTime);
            }
            else
            {
                OnShowPopup<CommonObjectDetailPopup.InitData>(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitData { cardModel = cardModel }, null); 
            }
        }

        #endregion

        #region Popup

        public override void OnShowPopup(string pagePopupName, System.Action callback)
        {
            // Only "CardMergePopup" gets the base card and the preview. The preview is still null
            // if no materials were selected or the preview call failed.
            switch (pagePopupName)
            {
                case "CardMergePopup":
                    base.OnShowPopup<CardMergePopupView.InitData>(pagePopupName, new CardMergePopupView.InitData(baseCardModel, cardPreMergeDataModel), null);
                    break;
                default:
                    base.OnShowPopup(pagePopupName, null);
                    break;
            }
        }

        #endregion
    }
}
