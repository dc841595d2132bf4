/*
 * Drives the card evolution screen. Start masks input and reads the stored evolution base id, then
 * loads user data, cards and items in parallel. If no base is stored or the card is no longer
 * among the player's cards, it sends the player to base selection. Otherwise it asks the server
 * for a preview of the evolved card and fills the frame, status, skill, cost and material views
 * before the entry transition. Executing evolution calls the API, fades the page, plays the effect
 * and sound, and after six seconds opens the new card's detail scene.
 */
using Alice.Config;
using Alice.EventHandler.Evolution;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Card;
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Evolution;
using Alice.View.Header;
using Aries.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.EvolutionController
{
    public class EvolutionController : Controller.Common.BaseController,
        IEvolutionEventHandler
    {

        /// <summary>
        /// 合成前と、後の連想率等々を表示する画面。
        /// </summary>

        #region serialize

        [SerializeField]
        private EvolutionParts evolutionParts;

        [SerializeField]
        private EvolutionMaterial evolutionMaterialParts;

        [SerializeField]
        private BaseCardFrame baseCardFrame; // 枠


        [SerializeField]
        private EvolutionCardStatus evolutionCardStatus;

        [SerializeField]
        private EvolutionSkillStatus evolutionSkillStatus;


        [SerializeField]
        private Animator pageFrontFadeParts;


        [SerializeField]
        private ItemViewParts[] itemViewParts;// 素材アイテム

        [SerializeField]
        private GameObject effectMaskImage;

        #endregion
        #region private

        private List<CardModel> cardModelList; // このcontrollerで持つ意味はないが、よく使うので一応
        private UserModel userModel;
        private CardModel baseCardModel;

        private CardModel newCardModel; // 進化後のカードオブジェクト

        /// <summary>
        /// Filled in Start; SetMaterialItemList reads it, so it must run only after the wait in
        /// Start ends.
        /// </summary>
        private List<ItemModel> itemModelList;

        /// <summary>
        /// Resolved in Start and used for the merge sound in OnEvolutionExecute.
        /// </summary>
        ICommonSeConfig commonSeSoundConfig;
        #endregion
        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        IEnumerator Start()
        {
            // モーダル処理開始
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // 自分の ライブラリから、進化ベースを持ってくる
            var cardDataId = AriesSingleton<CardDataModelRepository>.Instance.GetEvolutionBaseCardDataId();

            // User data and cards signal completion by leaving their fields non-null, while items
            // use a flag. If only the error callback runs, the matching value stays unset and the
            // wait below does not end.
            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(res =>
            {
                userModel = res;
            }, OnShowErrorPopup));

            StartCoroutine(AriesSingleton<CardModelRepository>.Instance.GetCardModelList(res =>
            {
                cardModelList = res;
            }, OnShowErrorPopup));

            bool isFinishGetItemModelList = false;
            StartCoroutine(AriesSingleton<ItemModelRepository>.Instance.GetAllFromCacheOrDownload(res =>
            {
                itemModelList = res;
                isFinishGetItemModelList = true;
            }, OnShowErrorPopup));


            commonSeSoundConfig = Aries.Common.DefaultContainer.Resolve<
                 ICommonSeConfig>();
            yield return new WaitWhile(() =>
            {
                return cardModelList == null || userModel == null || !isFinishGetItemModelList;
            });



            // A stored id of 0 counts as no base and skips the lookup.
            if (cardDataId != 0)
            {
                baseCardModel = cardModelList.Where(model => model.CardDataId == cardDataId).FirstOrDefault();
            }

            // With no base, or one not found among the loaded cards, the current queue entry is
            // removed and the player goes to base selection in Evolution mode, which ends Start.
            if (cardDataId == 0 || baseCardModel == null)
            {
                RemoveCurrentQueueData();
                OnTransitionSceneStart<Controller.Common.CardBaseSelectionController>(AppDefine.SceneType.CardBaseSelection.ToString(), new Controller.Common.CardBaseSelectionController.InitialData(Controller.Common.CardBaseSelectionController.PageType.Evolution));
                yield break;
            }
            else
            {
                AriesSingleton<CardDataModelRepository>.Instance.SetEvolutionBaseCardDataId(baseCardModel.CardDataId);
            }
            // カードタイプの設定
            evolutionParts.Initialize(baseCardModel.CardType);

            // HTTP請求　引数：進化する+カードID
            if (cardDataId != 0)
            {// 　BeforeとAfter

                // The preview response supplies the evolved card data and the cost. Every view is
                // filled from the base and evolved models, and the transition starts only here, so
                // the screen stays masked until the response arrives.
                CardApi.PreEvolution(baseCardModel.CardDataId, res =>
                {
                    var newCardData = Aries.Common.AriesSingleton<CardDataModelFactory>.Instance.Create(res.newCardData); //CardDataModelFactoryクラスにある始原関数（staticじゃない方)
                    newCardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(newCardData);
                    Debug.Assert(newCardModel != null);
                    baseCardFrame.Initialize(
                        baseCardModel,
                        newCardModel
                    );
                    // ステータスは、進化後のやつ
                    evolutionCardStatus.Initialize(newCardModel);
                    evolutionSkillStatus.Initialize(baseCardModel, newCardModel);
                    evolutionMaterialParts.SetCost(res.evolutionCost);
                    evolutionMaterialParts.SetEvolutionButton(true);
                    SetMaterialItemList(baseCardModel);
                    StartTransitionInAnimation();
                }, (res) =>
                {
                    StartTransitionInAnimation();
                    OnShowErrorPopup(res, () =>
                    {
                        OnTransitionSceneStart(AppDefine.SceneType.Evolution.ToString());
                    });
                });
            }

        }

        // アニメーションの終了処理
        public override void OnExitState(Animator animator, AnimatorStateInfo state, int layer)
        {
            // When the EvolutionEffectStart state ends, the material parts start their own
            // animation, chaining one effect into the next.
            if (state.IsName("EvolutionEffectStart"))
            {
                evolutionMaterialParts.StartEvolutionAnimation();
            }
        }


        public void OnEvolutionExecute()
        {
            // The scene mask blocks input during the request; on success, TransitionCardSelect
            // hides it.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            // ここで、進化処理を行う
            CardApi.Evolution(baseCardModel.CardDataId, res =>
            {
                // When success is false, the server's message is shown; the popup lifts the
                // scene mask.
                if (res.success)
                {
                    var newCardData = Aries.Common.AriesSingleton<CardDataModelFactory>.Instance.Create(res.cardData); //CardDataModelFactoryクラスにある始原関数（staticじゃない方)
                    newCardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(newCardData);
                    Debug.Assert(newCardModel != null);

                    pageFrontFadeParts.SetTrigger("start");// パーツの非表示。 選択画面を消す。
                    StartCoroutine(TransitionCardSelect());

                    // se 
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeJobMergeAnimation);
                }
                else
                {
                    OnShowPopup(CommonOKPopupName, new Alice.View.Common.Popup.GeneralPopupView.InitData(res.message, null, null));
                }
            }, OnShowErrorPopup);
        }



        /// <summary>
        /// エフェクトのためのwait
        /// </summary>
        /// <returns></returns>
        IEnumerator TransitionCardSelect()
        {
            // Shows the effect mask and lifts the scene mask. It then waits six seconds of scaled
            // time for the effect before opening the detail scene.
            effectMaskImage.SetActive(true);

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);// モーダル処理終了
            yield return new WaitForSeconds(6);

            // Built from newCardModel, which the successful Evolution response has just replaced.
            var initialData = new Controller.Card.CardDetailController.InitialData() { cardMstId = newCardModel.CardMstId, cardDataId = newCardModel.CardDataId, isAdditive = false };
            OnTransitionSceneStart<Controller.Card.CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), initialData);
        }

        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            // The frame's back animation starts before the base class handles the back transition.
            baseCardFrame.OnTransitionSceneBackEvolutionIconStart();
            base.OnTransitionSceneBackStart(isAdditive);
        }

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            // Every scene change made through this overload clears the scene mask first.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);// モーダル処理終了

            // Base selection gets the Evolution page type and the current base's card type; this
            // reads baseCardModel, so the base must already be set.
            if (sceneName == AppDefine.SceneType.CardBaseSelection.ToString())
            {
                var initialData = new Controller.Common.CardBaseSelectionController.InitialData(Controller.Common.CardBaseSelectionController.PageType.Evolution);
                initialData.cardType = baseCardModel.CardType;
                OnTransitionSceneStart<Controller.Common.CardBaseSelectionController>(sceneName, initialData);
            }
            else
            {
                base.OnTransitionSceneStart(sceneName, isAdditive);
            }
        }

        /// <summary>
        /// やることは似るが今後、コードは切り替える可能性があるので、別処理
        /// </summary>
        /// <param name="baseCardModel"></param>
        public void SetMaterialItemList(CardModel baseCardModel)
        {
            // For passes each item with its index. Indexes 0 to 4 pair the item with
            // EvolveItemMstNum1 to 5 and with itemViewParts at the same index. The switch skips
            // any item past the fifth, and itemViewParts needs an entry for each index used.
            var newItemModelList = baseCardModel.GetEvolveItemModelList(itemModelList);
            newItemModelList.For((itemModel, i) =>
            {
                switch (i)
                {
                    case 0:
                        itemViewParts[i].Initialize(itemModel, baseCardModel.EvolveItemMstNum1, false);
                        break;
                    case 1:
                        itemViewParts[i].Initialize(itemModel, baseCardModel.EvolveItemMstNum2, false);
                        break;
                    case 2:
                        itemViewParts[i].Initialize(itemModel, baseCardModel.EvolveItemMstNum3, false);
                        break;
                    case 3:
                        itemViewParts[i].Initialize(itemModel, baseCardModel.EvolveItemMstNum4, false);
                        break;
                    case 4:
                        itemViewParts[i].Initialize(itemModel, baseCardModel.EvolveItemMstNum5, false);
                        break;
                }
            });
        }
        #region EventHandler

        public override void OnShowPopup(string pagePopupName, Action callback)
        {
            switch (pagePopupName)
            {
                // The evolution popup ignores the callback and gets both the base and the evolved
                // card models, so newCardModel must already be set.
                case "EvolutionPopup":
                    var initialData = new Alice.View.Evolution.EvolutionPopupView.InitData();
                    initialData.baseCardModel = this.baseCardModel;
                    initialData.newCardModel = this.newCardModel;
                    OnShowPopup(pagePopupName, initialData);

                    break;
                default:
                    // Every other popup name is shown with the callback given.
                    base.OnShowPopup(pagePopupName, callback);
                    break;
            }
        }
        #endregion
    }
}
