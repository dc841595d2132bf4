/*
 * Builds the medal trade top screen. Start masks the screen, plays the common BGM, reads the
 * master lists, then fetches item, medal trade and character data in parallel coroutines. Once all
 * three arrive it creates one medal part view per series, and only then runs the transition-in
 * animation. A series click checks the series period, packs the loaded lists into
 * MedalTradeMainController.InitialData and moves to the main scene. The detail button opens a
 * popup with the series name, description, way to get and sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.EventHandler.MedalTrade;
using System.Linq;
using Alice.Manager.Bgm;
using Aries.Common;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Model.Character;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.MedalTrade;
using Alice.Model.Mst;
using Alice.Util;
using Alice.View.Common;
using Alice.View.MedalTrade;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Util;
using RenvaNix.View;

namespace Alice.Controller.MedalTrade
{
    public class MedalTradeTopController : MedalTradeCommonController, EventHandler.MedalTrade.IMedalTradeTopEventHandler,
        EventHandler.MedalTrade.IMedalTradeTopPressEventHandler
    {
        private const string medalDetailPopupName = "MedalDetailPopup";

        private IEnumerable<ItemMstModel> itemMstList;
        private IEnumerable<CharacterModel> characterModelList;
        private IEnumerable<MedalTradeSeriesMstModel> medalTradeSeriesMstList;
        private IEnumerable<MedalTradePickupMstModel> medalTradePickupMstList;
        private List<ItemDataModel> itemDataModelList;
        [SerializeField] MedalSeriesListScrollView medalSeriesListScrollView;


        /// <summary>
        /// Returns false because Start calls StartTransitionInAnimation itself, after the data and
        /// views are ready.
        /// </summary>
        protected override bool IsAutoTransition => false;

        private IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            BgmManager.PlayCommon();
            InitMaster();
            // Only the SetMedalScrollView callback sets this flag, and that coroutine starts only
            // from the InitData callback, so the flag is set after both stages finish.
            var initFinish = false;
            StartCoroutine(InitData(() =>
            {
                StartCoroutine(SetMedalScrollView(() => { initFinish = true; }));
            }));
            yield return new WaitUntil(() => initFinish);
            // After the views are created, waits for one more frame end before the transition
            // animation starts.
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        private void InitMaster()
        {
            medalTradeSeriesMstList = GetMedalTradeSeriesMst();
            medalTradePickupMstList = GetMedalTradePickupMst();
            medalTradeMstList = GetMedalTradeMst();
            itemMstList = GetItemMst();
        }

        /// <summary>
        /// Starts three repository requests at once instead of one after another, then invokes the
        /// callback when every completion flag is true.
        /// </summary>
        private IEnumerator InitData(Action callback)
        {
            var isItemDataReceivedFinished = false;
            // Item and medal trade requests pass OnShowErrorPopup as their error handler; the
            // character request below passes no error handler.
            StartCoroutine(ItemDataModelRepository.Instance.GetItemModelList(itemDataRes =>
            {
                itemDataModelList = itemDataRes;
                isItemDataReceivedFinished = true;
            }, OnShowErrorPopup));

            var isMedalTradeDataReceivedFinished = false;
            StartCoroutine(MedalTradeDataModelRepository.Instance.GetMedalTradeModelList(medalTradeDataRes =>
            {
                medalTradeDataModelList = medalTradeDataRes;
                isMedalTradeDataReceivedFinished = true;
            }, OnShowErrorPopup));

            var isCharacterDataReceivedFinished = false;
            StartCoroutine(CharacterModelRepository.Instance.GetCharacterModelList(res =>
            {
                characterModelList = res;
                isCharacterDataReceivedFinished = true;
            }));

            // All three flags must be true, so the callback waits for the slowest request whatever
            // order the responses arrive in.
            yield return new WaitUntil(() => isMedalTradeDataReceivedFinished && isItemDataReceivedFinished && isCharacterDataReceivedFinished);
            callback.Invoke();
        }

        private IEnumerator SetMedalScrollView(Action callback)
        {
            foreach (var medalTradeSeriesMstModel in medalTradeSeriesMstList)
            {
                // FirstOrDefault yields null when the player holds no item with the series'
                // itemMstId, and that null goes to the view unchanged.
                var medalItemDataModel = itemDataModelList.Where(item => item.itemDataRecord.itemMstId == medalTradeSeriesMstModel.medalTradeSeriesMstRecord.itemMstId).ToList().FirstOrDefault();
                var medalItemMstModel = itemMstList.Where(item => item.itemMstRecord.itemMstId == medalTradeSeriesMstModel.medalTradeSeriesMstRecord.itemMstId).ToList().FirstOrDefault();
                // The view receives a delegate that runs its coroutine jobs on this controller
                // through StartCoroutine.
                var medalPartView = medalSeriesListScrollView.CreateMedalPartView(medalItemDataModel, medalItemMstModel, medalTradeSeriesMstModel, job =>
                {
                    StartCoroutine(job);
                });
                // The result from this SetMedalImage call is passed back into the view's other
                // SetMedalImage overload.
                medalPartView.SetMedalImage(res =>
                {
                    medalPartView.SetMedalImage(res);
                });
            }

            // The loop does not yield, so the callback runs in the same frame, after every series
            // has a view.
            callback.Invoke();
            yield break;
        }

        public void OnMedalTradeSeriesButtonClick(MedalPartView medalPartView)
        {
            // A series outside its valid period returns here, with no refine reset and no
            // transition.
            if(!CheckIsMedalPeriodIsValid(medalPartView.MedalTradeSeriesMstModel))
            {
                return;
            }

            PlayerPrefUtil.ResetMedalRefine();
            var initialData = new MedalTradeMainController.InitialData();
            var mstModel = medalPartView.MedalTradeSeriesMstModel;
            // This filter is lazy and keeps only pickups whose medalTradeSeriesMstId matches the
            // clicked series.
            var medalPickupMstList =
                medalTradePickupMstList.Where(item => item.medalTradePickupMstRecord.medalTradeSeriesMstId ==
                                                      mstModel.medalTradeSeriesMstRecord.medalTradeSeriesMstId);
            var itemMstModel = medalPartView.ItemMstModel;
            initialData.medalItemMstModel = itemMstModel;
            initialData.medalTradeDataModelList = medalTradeDataModelList;
            // Holds the first valid pickup of the series, or null when there is none.
            initialData.medalTradePickupMstModel = GetAvailablePickupModelIfAny(medalPickupMstList);
            initialData.selectedMedalTradeMstList = medalTradeMstList.Where(item => item.medalTradeMstRecord.medalTradeSeriesMstId == mstModel.medalTradeSeriesMstRecord.medalTradeSeriesMstId);
            // Null when the player owns none of this series' medal item.
            initialData.medalItemDataModel = itemDataModelList.Where(item => item.itemDataRecord.itemMstId == mstModel.medalTradeSeriesMstRecord.itemMstId).ToList().FirstOrDefault();
            initialData.itemDataModelList = itemDataModelList;
            initialData.medalTradeSeriesMstModel = medalPartView.MedalTradeSeriesMstModel;
            initialData.characterModelList = characterModelList;
            initialData.itemMstModelList = itemMstList;
            // Uses the enum member's name as the scene name, so renaming MedalTradeMain changes
            // the scene that loads.
            OnTransitionSceneStart<MedalTradeMainController>(nameof(AppDefine.SceneType.MedalTradeMain), initialData, null,
                TransitionTime);
        }

        public void OnMedalTradeSeriesDetailPopupButtonClick(MedalPartView medalPartView)
        {
            var detailPopupInitData = new MedalTradeSeriesDetailPopup.InitialData(medalPartView.MedalTradeSeriesMstModel.medalTradeSeriesMstRecord.name,
                medalPartView.MedalTradeSeriesMstModel.medalTradeSeriesMstRecord.description,
                medalPartView.MedalTradeSeriesMstModel.medalTradeSeriesMstRecord.wayToGet,
                medalPartView.MedalImageSprite);

            OnShowPopup<MedalTradeSeriesDetailPopup.InitialData>(medalDetailPopupName, detailPopupInitData, null);
        }

        /// <summary>
        /// Returns the first model, in sequence order, whose IsValid is true. A null or empty list,
        /// or a list with no valid model, gives null. For example, [expired, A valid, B valid]
        /// returns A.
        /// </summary>
        private MedalTradePickupMstModel GetAvailablePickupModelIfAny(IEnumerable<MedalTradePickupMstModel> pickupModelList)
        {
            if (CollectionUtil.IsNullOrEmpty(pickupModelList))
            {
                return null;
            }

            foreach (MedalTradePickupMstModel model in pickupModelList)
            {
                if (model.IsValid())
                {
                    return model;
                }
            }
            return null;
        }

        /// <summary>
        /// Each master getter passes its repository list to CheckMasterInfo before it returns the
        /// list.
        /// </summary>
        protected IEnumerable<ItemMstModel> GetItemMst()
        {
            var res = ItemMstModelRepository.Instance.GetItemMstModelList();
            CheckMasterInfo(res);
            return res;
        }

        protected IEnumerable<MedalTradeSeriesMstModel> GetMedalTradeSeriesMst()
        {
            var res = MedalTradeSeriesMstModelRepository.Instance.GetMedalTradeSeriesMstModelList();
            CheckMasterInfo(res);
            return res;
        }

        protected IEnumerable<MedalTradePickupMstModel> GetMedalTradePickupMst()
        {
            var res = MedalTradePickupMstModelRepository.Instance.GetMedalTradePickupMstModelList();
            CheckMasterInfo(res);
            return res;
        }
    }
}
