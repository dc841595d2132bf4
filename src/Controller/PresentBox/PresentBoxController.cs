/*
 * Runs the present box screen. On start it shows a transition mask, loads item and card masters
 * and fetches present data; once the data arrives, it builds the first page of valid presents and
 * then plays the transition-in animation. Receiving presents posts their ids, updates crystal and
 * gold, and refetches present data. It then either walks through one job-release view per released
 * character or goes straight to the result popup, which also rebuilds the list.
 * isReceivePresentButtonClicked blocks a second receive until a response or error returns; other
 * handlers open the history, card-expansion shop or card detail scenes, or a detail popup.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using Alice.Controller.Common;
using Alice.Model.Card;
using Alice.Model.PresentBox;
using Alice.Model.User;
using Alice.Model.Item;
using Alice.Model.Mst;
using Alice.Model.Character;
using Alice.Net.Http.PresentBox;
using Alice.Config;
using Alice.View.PresentBox;
using Alice.View.Common;
using Alice.Net.Http.Shop;
using Alice.Controller.Card;
using Alice.Controller.Shop;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Util;

namespace Alice.Controller.PresentBox
{
    public class PresentBoxController :
        BaseController,
        IEventSystemHandler,
        Alice.EventHandler.Common.IJobReleaseEventHandler,
        Alice.EventHandler.PresentBox.IPresentBoxEventHandler,
        Alice.EventHandler.Card.ICardViewClickEventHandler,
        Alice.EventHandler.Card.ICardViewPressEventHandler,
        Alice.EventHandler.Character.ICharacterPartsClickEventHandler,
        Alice.EventHandler.Character.ICharacterPartsPressEventHandler
    {
        private const int scrollItemMaxNumberPerPage = 20;
        /// <summary>
        /// Name passed to OnShowPopup to open the receive result popup.
        /// </summary>
        private const string presentAllReceivePopupPartsStr = "PresentAllReceivePopupParts";

        private IEnumerable<CardMstModel> cardMstModelList;
        private IEnumerable<ItemMstModel> itemMstModelList;
        private IEnumerable<PresentBoxDataModel> allPagesPresentBoxDataList;
        private IEnumerable<PresentBoxDataModel> currentPagePresentBoxDataList;
        private int currentPageIndex;
        /// <summary>
        /// Latest present data response: presentData feeds this screen's list, and gainPresentData
        /// feeds the history scene.
        /// </summary>
        private GetPresentDataRes presentBoxData;
        /// <summary>
        /// Character master ids released by the last receive, shown in order;
        /// releaseCharacterCurrent holds the index of the next one to show.
        /// </summary>
        private IEnumerable<int> releaseCharacterMstIdList;
        private ResultJobReleaseView resultJobReleaseView;
        private int releaseCharacterCurrent;
        private delegate void jobReleaseViewCallback();
        /// <summary>
        /// Set before the first job-release view opens and called after the last one is confirmed,
        /// so ShowResult waits until every view has been dismissed.
        /// </summary>
        private jobReleaseViewCallback callback;
        /// <summary>
        /// Set on a receive request and cleared on its completion or error, so repeated clicks send
        /// only one request.
        /// </summary>
        private bool isReceivePresentButtonClicked;

        [SerializeField] private PresentBoxMainView presentBoxMainView;
        [SerializeField] private ResultJobReleaseView resultJobReleaseViewPrefab;

        /// <summary>
        /// Start calls StartTransitionInAnimation itself, and only after the first page is built.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }

        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            // Masters must be loaded before SetPresentBoxScrollView runs, because its filter reads
            // itemMstModelList.
            GetMasters();
            currentPageIndex = 1;
            var initFinish = false;
            StartCoroutine(InitData(() =>
            {
                SetPresentBoxScrollView();
                initFinish = true;
            }));
            // Waits for the list to be built and then for the end of one more frame before
            // animating in.
            yield return new WaitUntil(() => initFinish);

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        private IEnumerator InitData(Action callback)
        {
            var isPresentBoxDataReceivedFinished = false;
            PresentBoxApi.GetPresentData(res =>
            {
                // The flag is set only on success; on error OnShowErrorPopup runs instead and this
                // wait does not end, so callback is not invoked.
                isPresentBoxDataReceivedFinished = true;
                presentBoxData = res;
            }, OnShowErrorPopup);
            yield return new WaitUntil(() => isPresentBoxDataReceivedFinished);

            callback.Invoke();
        }

        private IEnumerable<PresentBoxDataModel> GetSubList(List<PresentBoxDataModel> sorted)
        {
            // Example: with 30 presents, page 1 gives start 0 and count 20, and page 2 gives start
            // 20 and count min(20, 10) = 10.
            var start = (currentPageIndex - 1) * scrollItemMaxNumberPerPage;
            return sorted.GetRange(start, Mathf.Min(scrollItemMaxNumberPerPage, sorted.Count - start));
        }

        private void SetPresentBoxScrollView()
        {
            // The list is rebuilt from presentBoxData on every call, so after a receive the
            // refetched response replaces it. Presents that fail IsPresentValid against the item
            // masters are dropped.
            allPagesPresentBoxDataList = AriesSingleton<PresentBoxDataModelRepository>.Instance.GetByRecord(presentBoxData.presentData).Where(item => item.IsPresentValid(itemMstModelList));
            // This clamp must follow the rebuild, because receiving presents can shrink the list
            // below the current page. Example: on page 3 with 41 presents, receiving one leaves
            // 40; if GetLastPage returns 2, the index drops to 2.
            CheckCurrentPage();

            bool isListEmpty = CollectionUtil.IsNullOrEmpty(allPagesPresentBoxDataList);
            presentBoxMainView.PresentBoxListView.Init(isListEmpty);

            presentBoxMainView.PresentBoxPagerView.Refresh(currentPageIndex, scrollItemMaxNumberPerPage, allPagesPresentBoxDataList.Count());

            if (isListEmpty)
            {
                return;
            }

            // Sorted newest-created first before slicing, so every page follows the same order.
            var sortedList = allPagesPresentBoxDataList.OrderByDescending(x => x.presentBoxDataRecord.createdTime).ToList();
            currentPagePresentBoxDataList = GetSubList(sortedList);
            foreach (var item in currentPagePresentBoxDataList)
            {
                presentBoxMainView.PresentBoxListView.SetUI(item, cardMstModelList, itemMstModelList);
            }
            presentBoxMainView.PresentBoxListView.Show();
        }

        private void CheckCurrentPage()
        {
            var pageMax = presentBoxMainView.PresentBoxPagerView.GetLastPage(scrollItemMaxNumberPerPage, allPagesPresentBoxDataList.Count());
            if (currentPageIndex > pageMax)
            {
                currentPageIndex = pageMax;
            }
        }

        private void GetMasters()
        {
            itemMstModelList = ItemMstModelRepository.Instance.GetItemMstModelList();
            cardMstModelList = CardMstModelRepository.Instance.GetAll();

            CheckMasterInfo(itemMstModelList);
            CheckMasterInfo(cardMstModelList);
        }

        public void OnPresentBoxArrowClick(bool isLeftArrow)
        {
            var pageMaxCount = allPagesPresentBoxDataList.Count();
            if (isLeftArrow)
            {
                currentPageIndex = Mathf.Clamp(currentPageIndex -= 1, 0, pageMaxCount);
            }
            else
            {
                currentPageIndex = Mathf.Clamp(currentPageIndex += 1, 0, pageMaxCount);
            }

            presentBoxMainView.PresentBoxPagerView.Refresh(currentPageIndex, scrollItemMaxNumberPerPage, pageMaxCount);
            presentBoxMainView.PresentBoxListView.DestroyAll();
            SetPresentBoxScrollView();
        }

        public void OnReceivePresentButtonClick(IEnumerable<int> presentDataIdList, bool allReceive)
        {
            // Ignores clicks while a receive request is still in progress.
            if (isReceivePresentButtonClicked)
            {
                return;
            }

            isReceivePresentButtonClicked = true;
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, true, TipsMstModel.TipsType.Quest);
            PresentBoxApi.ReceivePresent(presentDataIdList.ToArray(),
                ReceivePresentRes =>
                {
                    // The index resets to zero so the job-release walk starts at the first
                    // released character.
                    releaseCharacterMstIdList = ReceivePresentRes.releaseCharacterMstIdList;
                    releaseCharacterCurrent = 0;
                    // Currency is refreshed first, then present data is refetched so ShowResult
                    // can redraw from the state after the receive.
                    UpdateCrystalAndGold();

                    PresentBoxApi.GetPresentData(res =>
                    {
                        if (!CollectionUtil.IsNullOrEmpty(releaseCharacterMstIdList))
                        {
                            // ShowResult is deferred into callback so the result popup opens only
                            // after the player confirms every job-release view.
                            callback = new jobReleaseViewCallback(() =>
                            {
                                ShowResult(ReceivePresentRes, allReceive, res);
                            });
                            // Shows the first released character and advances the index to 1;
                            // OnJobReleaseConfirmButtonClick shows any that follow.
                            SetResultJobReleaseView(CharacterModelRepository.Instance.GetByCharacterMstId(releaseCharacterMstIdList.ElementAt(releaseCharacterCurrent++)));
                        }
                        else
                        {
                            ShowResult(ReceivePresentRes, allReceive, res);
                        }
                        // The guard and scene mask are cleared as soon as the refetch returns,
                        // even while job-release views are still open.
                        isReceivePresentButtonClicked = false;
                        SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                    }, (IEnumerable<TelvonexResError> error) =>
                    {
                        OnShowErrorPopup(error);
                        isReceivePresentButtonClicked = false;
                    });
                },
                (IEnumerable<TelvonexResError> error) =>
                {
                    OnShowErrorPopup(error);
                    isReceivePresentButtonClicked = false;
                });
        }

        public void ShowResult(PresentBoxApi.ReceivePresentRes receivePresentRes, bool allReceive, GetPresentDataRes res)
        {
            // Opens the result popup first, then stores the refetched data; the old rows are
            // destroyed before SetPresentBoxScrollView redraws, which also re-clamps the page.
            var initialData = new PresentAllReceivePopupParts.InitialData(receivePresentRes, allReceive, itemMstModelList, cardMstModelList);
            OnShowPopup(presentAllReceivePopupPartsStr, initialData);
            presentBoxData = res;
            presentBoxMainView.PresentBoxListView.DestroyAll();
            SetPresentBoxScrollView();
        }

        public void OnReceiveAllPresentButtonClick()
        {
            // Only the ids of the current page, at most 20 presents, are sent as a receive-all
            // request.
            presentBoxMainView.PresentBoxListView.SetReceiveAllButtonEnable(false);
            OnReceivePresentButtonClick(currentPagePresentBoxDataList.Select(item => item.presentBoxDataRecord.presentDataId), true);
        }

        public void OnHistoryTransitionButtonClick()
        {
            var nextSceneInstance = new PresentHistoryController.InitialData
            {
                historyPresentBoxDataList = AriesSingleton<PresentBoxDataModelRepository>.Instance.GetByRecord(presentBoxData.gainPresentData),
                cardMstModelList = cardMstModelList,
                itemMstModelList = itemMstModelList,
            };
            OnTransitionSceneStart<PresentHistoryController>(AppDefine.SceneType.PresentHistory.ToString(), nextSceneInstance, null, TransitionTime);
        }

        public void OnReceivePopupTransitionExpand()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            StartCoroutine(TransitionExpandScene());
        }

        private IEnumerator TransitionExpandScene()
        {
            // Three requests start together, and the wait below ends only when all three success
            // callbacks have set their flags.
            ExpandMaxCardInfoRes expandMaxCardInfo = null;

            UserModel userModel = null;
            IEnumerable<CardModel> cardModelList = null;

            bool isUserDataFinished = false;
            bool isGetExpandCardConfigFinished = false;
            bool isGetCardModelFinished = false;
            StartCoroutine(CardModelRepository.Instance.GetCardModelList(res =>
            {
                cardModelList = res;
                isGetCardModelFinished = true;
            }, OnShowErrorPopup));

            StartCoroutine(UserModelRepository.Instance.GetUserData(userDataRes =>
            {
                userModel = userDataRes;
                isUserDataFinished = true;
            }, OnShowErrorPopup));

            ItemShopApi.GetExpandCardConfig(expandMaxCardInfoRes =>
            {
                expandMaxCardInfo = expandMaxCardInfoRes;
                isGetExpandCardConfigFinished = true;
            }, OnShowErrorPopup);

            yield return new WaitUntil(() => isUserDataFinished && isGetExpandCardConfigFinished && isGetCardModelFinished);

            var nextSceneInstance = new ItemShopExpandController.InitialData
            {
                expandMaxCardInfo = expandMaxCardInfo,
                userModel = userModel,
                cardModelList = cardModelList,
            };

            OnTransitionSceneStart<ItemShopExpandController>(AppDefine.SceneType.ItemShopExpand.ToString(), nextSceneInstance, null, TransitionTime);
        }

        public void OnJobReleaseConfirmButtonClick()
        {
            // Each confirm destroys the current view, then shows the next released character or,
            // after the last, calls the deferred ShowResult. Example: with two released ids, the
            // receive shows index 0 and sets the index to 1. The first confirm shows index 1 and
            // sets it to 2. On the second confirm, 2 < 2 is false, so callback runs.
            resultJobReleaseView.gameObject.SetActive(false);
            Destroy(resultJobReleaseView.gameObject);
            if (releaseCharacterCurrent < releaseCharacterMstIdList.Count())
            {
                SetResultJobReleaseView(CharacterModelRepository.Instance.GetByCharacterMstId(releaseCharacterMstIdList.ElementAt(releaseCharacterCurrent++)));
            }
            else
            {
                callback();
            }
        }

        public void SetResultJobReleaseView(CharacterModel characterModel)
        {
            // The instance stays inactive while it is parented under popupParts and filled in, and
            // is activated only once SetUI is done.
            resultJobReleaseView = Instantiate(resultJobReleaseViewPrefab);
            resultJobReleaseView.gameObject.SetActive(false);
            resultJobReleaseView.transform.SetParent(popupParts.transform, false);

            resultJobReleaseView.SetUI(null, characterModel, null);
            resultJobReleaseView.gameObject.SetActive(true);
        }

        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // Card master id 0 is ignored. Weapon, protector and art cards open the card detail
            // scene additively; every other type opens the common detail popup.
            if (cardMstId == 0)
            {
                return;
            }
            var cardModel = CardModelRepository.Instance.GetCardModel(cardMstId);
            if (cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector || cardModel.CardType == CardType.Art)
            {
                var initialData = new CardDetailController.InitialData
                {
                    cardMstId = cardMstId,
                    cardDataId = cardDataId,
                    isAdditive = true,
                    isLimitStory = true
                };
                OnAliveTransitionSceneStart<CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), initialData, TransitionTime);
            }
            else
            {
                var initialData = new CommonObjectDetailPopup.InitData
                {
                    cardModel = cardModel,
                };
                OnShowPopup(CommonObjectDetailPopupName, initialData);
            }
        }

        public override void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // A click is handled the same way as a press.
            OnPressCard(cardMstId, cardDataId, view);
        }

    }
}
