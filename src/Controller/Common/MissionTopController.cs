/*
 * Runs the mission screen: it loads the master tables, waits for the achievement progress check
 * and the player's mission data, fills one scroll view per mission type, then picks the starting
 * tab and plays the transition-in animation. Valid master rows are grouped by unique id in
 * missionMap, and the player's record for a group chooses which row of that group is shown. A tab
 * click first checks whether the server date has moved on since lastRefreshDate and, if so,
 * reloads the daily and event tabs. Claiming a reward calls the API, reloads data, rebuilds that
 * mission type's view and shows a result popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Card;
using Alice.Config;
using Alice.Manager.Achievement;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.Mission;
using Alice.Model.NavigatorTalk;
using Alice.Net.Http.Mission;
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Mission;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using RenvaNix.Util;
using Alice.EventHandler.Mission;
using Alice.EventHandler.Card;
using Alice.EventHandler.Character;
using Alice.EventHandler.Item;
using Alice.Model.Museum;
using Aries.Common;
using Aries.Http;
using Aries.Http.Util;

namespace Alice.Controller.Common
{
    public class MissionTopController : BaseController, IMissionTopEventHandler, ICardViewClickEventHandler, ICardViewPressEventHandler, ICharacterPartsClickEventHandler, IItemPartsClickEventHandler
    {
        /// <summary>
        /// Passed in to open the screen on the tab that holds a given mission; without it the main
        /// tab is shown.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public int missionMstId;

            public InitialData(int missionMstId)
            {
                this.missionMstId = missionMstId;
            }
        }

        private const string missionDetailPopUpPartsName = "MissionDescriptionPopupParts";
        private const string missionRewardResultPopupPartsName = "MissionRewardResultPopupParts";

        /// <summary>
        /// Every mission master row, valid or not; used for id lookups, while only valid rows reach
        /// missionMap.
        /// </summary>
        private IEnumerable<MissionMstModel> missionMstModelList;
        private IEnumerable<MissionTitleMstModel> missionTitleMstModel;
        /// <summary>
        /// Keyed by missionUniqueId; each list is sorted ascending by missionMstId and is rebuilt
        /// by ComputeMissionMaster.
        /// </summary>
        private Dictionary<int, List<MissionMstModel>> missionMap;
        private IEnumerable<CardMstModel> cardMstModelList;
        private IEnumerable<ItemMstModel> itemMstModelList;

        [SerializeField] private MissionTabManagerView missionTabManagerView;
        [SerializeField] private MissionScrollViewManager missionScrollViewManager;

        /// <summary>
        /// 0 means no target mission; Init only searches for a mission when this is above 0.
        /// </summary>
        private int missionMstId = 0;
        /// <summary>
        /// Server time of the last successful data load, compared with the current day on each tab
        /// click.
        /// </summary>
        private DateTime lastRefreshDate;

        private RenvaNix.Config.ICommonSeConfig commonSeSoundConfig;

        private NavigatorTalkControllerExtension naviExtension;

        /// <summary>
        /// Fetched with GetComponent on first use and cached; ReferenceEquals compares the C#
        /// reference only, not Unity's overloaded equality.
        /// </summary>
        private NavigatorTalkControllerExtension NaviExtension
        {
            get
            {
                if (ReferenceEquals(naviExtension, null))
                {
                    naviExtension = GetComponent< NavigatorTalkControllerExtension >();
                }
                return naviExtension;
            }
        }

        /// <summary>
        /// Start calls StartTransitionInAnimation itself once all data is ready.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Any data that is not this controller's InitialData leaves missionMstId at 0, so the main
        /// tab is used.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                // ボーナスバナーからの遷移ではないので抜ける.
                return;
            }
            missionMstId = initialData.missionMstId;
        }

        /// <summary>
        /// GetMasters runs synchronously first because Init and ComputeMissionMaster read its
        /// lists. The achievement check and the data load then run in parallel, and WaitUntil
        /// resumes only when both flags are true.
        /// </summary>
        IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(Alice.View.Common.MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);

            this.GetMasters();
            bool isAchievementChecked = false;
            Action onFinish = () => { isAchievementChecked = true; };
            AchievementManager.CheckAchievementProgress(onFinish);
            bool isMissionDataLoad = false;
            StartCoroutine(GetMissionData(res =>
            {
                Init(res);
                lastRefreshDate = ServerTime.Now;
                isMissionDataLoad = true;
            }));
            yield return new WaitUntil(() => isMissionDataLoad == true && isAchievementChecked == true);

            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        /// <summary>
        /// ComputeMissionMaster must run before SetAllMissionScrollViews, because
        /// ComputeMissionData walks missionMap. The sound config resolved here is later used by
        /// OnMissionGetOneRewardClick.
        /// </summary>
        private void Init(IEnumerable<MissionDataModel> missionDataModelList)
        {
            this.ComputeMissionMaster();
            this.missionScrollViewManager.Init();
            this.SetAllMissionScrollViews(missionDataModelList);
            this.commonSeSoundConfig = Aries.Common.DefaultContainer.Resolve<RenvaNix.Config.ICommonSeConfig>();

            // Example: missionMstId 42 whose row has a type mapped to the daily tab opens the
            // daily tab and returns; an id with no row in the full list logs an error and falls
            // through to the main tab.
            if (this.missionMstId > 0)
            {
                var mission = this.missionMstModelList.Where(item => item.missionMstRecord.missionMstId == this.missionMstId).FirstOrDefault();
                if (mission != null)
                {
                    this.SetTab((MissionTabManagerView.MissionTabType)this.missionScrollViewManager.MissionTypeToTabMapping(mission.missionMstRecord.missionType));
                    return;
                }
                Debug.LogError("bannerMstで指定したmissionMstId=" + this.missionMstId + "が存在しません！");
            }
            this.SetTab(MissionTabManagerView.MissionTabType.MissionMain);
        }

        /// <summary>
        /// Example: valid rows (unique 5, mst 12), (unique 5, mst 10), (unique 7, mst 3) give {5:
        /// [10, 12], 7: [3]}. Rows failing IsValid are dropped before grouping, so a unique id
        /// whose rows are all invalid gets no entry.
        /// </summary>
        private void ComputeMissionMaster()
        {
            var validMissionMstModelList = missionMstModelList.Where(item => item.IsValid());    // 有効なマスターのみ取得
            var lookup = validMissionMstModelList.ToLookup(mission => mission.missionMstRecord.missionUniqueId);
            this.missionMap = lookup.ToDictionary(missionGroup => missionGroup.Key,
                                                  missionGroup => missionGroup.OrderBy(item => item.missionMstRecord.missionMstId).ToList());
        }

        /// <summary>
        /// Turns the repository's callback API into a coroutine: the caller's callback runs only
        /// after the success callback has set isFinished, and it receives whatever the repository
        /// passed, which RefreshMissionView checks for null. OnShowErrorPopup handles the failure
        /// path.
        /// </summary>
        private IEnumerator GetMissionData(Action<IEnumerable<MissionDataModel>> callback)
        {
            bool isFinished = false;
            IEnumerable<MissionDataModel> missionDataModelList = null;

            StartCoroutine(Aries.Common.AriesSingleton<MissionDataModelRepository>.Instance.GetMissionData(
                (res) =>
                {
                    missionDataModelList = res;
                    isFinished = true;
                },
                OnShowErrorPopup));

            yield return new WaitUntil(() => isFinished);

            callback(missionDataModelList);
        }

        /// <summary>
        /// For each group, the player's record is matched by unique id. A group with an expired
        /// record is skipped. With a record, the master row whose missionMstId matches the record
        /// is used, and if the group has no such row the group is skipped. Without a record, the
        /// lowest missionMstId is used. Example: group [10, 12] with record mst 12 shows row 12,
        /// and with no record it shows row 10. A missionType of 0 keeps every type.
        /// </summary>
        private void ComputeMissionData(IEnumerable<MissionDataModel> missionDataModelList, int missionType = 0)
        {
            foreach (var missionGroup in this.missionMap)
            {
                var missionDataModel = missionDataModelList.Where(item => item.missionDataRecord.missionUniqueId == missionGroup.Key).FirstOrDefault();
                var isValidMissionDataModel = missionDataModel != null;

                // ミッションデータに対してミッション有効期限切れ
                if (isValidMissionDataModel && !missionDataModel.IsValid()) continue;

                var missionMstModel = isValidMissionDataModel ?
                    missionGroup.Value.Where(item => item.missionMstRecord.missionMstId == missionDataModel.missionDataRecord.missionMstId).FirstOrDefault() :
                    missionGroup.Value.First();

                // && binds tighter than ||, so a row is skipped when it is null, or when a type
                // filter is set and the type differs.
                if (missionMstModel == null || missionType != 0 && missionType != missionMstModel.missionMstRecord.missionType) continue;

                missionScrollViewManager.SetUI(missionMstModel, missionDataModel);
            }
        }

        /// <summary>
        /// Fills every type at once, then orders the lists with the title masters and updates all
        /// three tab badges.
        /// </summary>
        private void SetAllMissionScrollViews(IEnumerable<MissionDataModel> missionDataModelList)
        {
            ComputeMissionData(missionDataModelList);

            missionScrollViewManager.OrganizeAll(missionTitleMstModel);

            SetBadgeAll();
        }

        private void SetBadgeAll()
        {
            SetBadge(MissionTabManagerView.MissionTabType.MissionMain);
            SetBadge(MissionTabManagerView.MissionTabType.MissionDaily);
            SetBadge(MissionTabManagerView.MissionTabType.MissionEvent);
        }

        /// <summary>
        /// The badge is shown when the scroll manager reports a clearable mission on that tab.
        /// </summary>
        private void SetBadge( MissionTabManagerView.MissionTabType missionType )
        {
            missionTabManagerView.SetTabBadge(missionType, missionScrollViewManager.HasClearMission(missionType));
        }

        /// <summary>
        /// Removes that type's entries before refilling only that type, and updates the badge of
        /// the tab mapped from it.
        /// </summary>
        private void RefreshMissionScrollView(int missionType, IEnumerable<MissionDataModel> missionDataModelList)
        {
            missionScrollViewManager.RemoveAll(missionType);
            ComputeMissionData(missionDataModelList, missionType);
            missionScrollViewManager.Organize(missionType, missionTitleMstModel);

            SetBadge((MissionTabManagerView.MissionTabType)this.missionScrollViewManager.MissionTypeToTabMapping(missionType));
        }

        /// <summary>
        /// Loads the four master lists and passes each to CheckMasterInfo.
        /// </summary>
        private void GetMasters()
        {
            missionMstModelList = MissionMstModelRepository.Instance.GetMissionMstModelList();
            CheckMasterInfo(missionMstModelList);

            itemMstModelList = ItemMstModelRepository.Instance.GetItemMstModelList();
            CheckMasterInfo(itemMstModelList);

            cardMstModelList = CardMstModelRepository.Instance.GetAll();
            CheckMasterInfo(cardMstModelList);

            missionTitleMstModel = MissionTitleMstModelRepository.Instance.GetMissionTitleMstModelList();
            CheckMasterInfo(missionTitleMstModel);
        }

        #region コールバック処理

        /// <summary>
        /// Clicking the current tab does nothing. DayHasChanged works asynchronously, so SetTab
        /// shows the new tab at once and its data is replaced when the reload finishes.
        /// </summary>
        public void OnMissionTabClick(MissionTabManagerView.MissionTabType missionTabType)
        {
            if (missionTabType == this.missionTabManagerView.CurrentTab)
            {
                return;
            }

            if (!DateUtil.IsToday(lastRefreshDate))
            {
                DayHasChanged();
            }

            SetTab(missionTabType);
        }

        // 1日の経過時間を監視しているわけではないので, 切り替えつづけて日がまわったときに呼ばれる.
        private void DayHasChanged()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(Alice.View.Common.MaskType.Scene, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
            StartCoroutine(GetMissionData(res =>
            {
                var missionDataModelList = AriesSingleton<MissionDataModelRepository>.Instance.GetAll();
                this.ComputeMissionMaster();
                RefreshMissionScrollView(missionScrollViewManager.MissionTabToTypeMapping(MissionTabManagerView.MissionTabType.MissionDaily), missionDataModelList);
                RefreshMissionScrollView(missionScrollViewManager.MissionTabToTypeMapping(MissionTabManagerView.MissionTabType.MissionEvent), missionDataModelList);
                lastRefreshDate = ServerTime.Now;
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(Alice.View.Common.MaskType.Scene);
            }));
        }

        /// <summary>
        /// Finds the row in the full master list and resolves its reward name from objectType and
        /// objectId against the card and item masters for the description popup.
        /// </summary>
        public void OnMissionDetailPopupButtonClick( int missionMstId , Sprite sprite )
        {
            var targetMissionMstModel = missionMstModelList.Where(item => missionMstId == item.missionMstRecord.missionMstId).FirstOrDefault();

            var objectName = ObjectModel.GetObjectName(targetMissionMstModel.missionMstRecord.objectType, targetMissionMstModel.missionMstRecord.objectId, cardMstModelList,
                itemMstModelList);

            var missionDescriptionPopupInitialData = new MissionDescriptionPopupParts.InitialData(targetMissionMstModel, sprite, objectName);
            OnShowPopup(missionDetailPopUpPartsName, missionDescriptionPopupInitialData);
        }

        /// <summary>
        /// Shows the scene mask and sends a one-element id list to the reward API.
        /// RefreshMissionView runs on success and hides the mask at the end of its normal path.
        /// </summary>
        public void OnMissionGetOneRewardClick( int missionMstId )
        {
            SingletonMonoBehaviour<RenvaNix.Manager.Sound.SoundManager>.Instance.Play(commonSeSoundConfig.SeLoginBonus, false);

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(Alice.View.Common.MaskType.Scene, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
            var missionMstIdList = new List<int>();
            missionMstIdList.Add(missionMstId);
            MissionApi.GetMissionReward(missionMstIdList, (res) =>
            {
                RefreshMissionView(missionMstId);
                    
            }, OnShowErrorPopup);
        }

        /// <summary>
        /// A null data result offers a retry, which calls this method again, or a return to the
        /// Login scene.
        /// </summary>
        private void RefreshMissionView(int missionMstId)
        {
            StartCoroutine(GetMissionData(dataRes =>
            {
                if (dataRes == null)
                {
                    // 任務データ再取得失敗
                    Debug.LogWarning("<color=red>「警告」OnMissionGetOneRewardClickのMissionTopController：dataResはnull(missionMstId " + missionMstId + ")</color>");
                    OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(
                        "取得任務資料失敗。\n要再次取得嗎？",
                            () =>
                            {
                                RefreshMissionView(missionMstId);
                            },
                            () =>
                            {
                                OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                            }));
                    return;
                }

                // 最終日時を再取得
                lastRefreshDate = ServerTime.Now;

                Debug.Log("this.NaviExtension.Initializeの直前");
                this.NaviExtension.Initialize(NavigatorTalkType.Mission, missionMstId);
                Debug.Log("this.NaviExtension.Initializeの直後");

                // A claimed id missing from the master list shows an OK popup that returns to
                // Login.
                var missionMstModel = missionMstModelList.Where(item => missionMstId == item.missionMstRecord.missionMstId).FirstOrDefault();
                if (missionMstModel == null )
                {
                    // 任務マスタデータなし
                    Debug.LogWarning("<color=red>「警告」OnMissionGetOneRewardClickのMissionTopController：missionMstModelはnull(missionMstId " + missionMstId + ")</color>");
                    OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(
                        "無法取得任務庫。\n回到首頁。",
                            () =>
                            {
                                OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                            },
                            null));
                    return;
                }

                // MissionScrollView再更新
                this.ComputeMissionMaster();
                RefreshMissionScrollView(missionMstModel.missionMstRecord.missionType, dataRes);

                var missionRewardResultPopupInitialData = new MissionRewardResultPopupParts.InitialData(cardMstModelList, itemMstModelList, missionMstModel);
                OnShowPopup(missionRewardResultPopupPartsName, missionRewardResultPopupInitialData);

                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(Alice.View.Common.MaskType.Scene);
            }));
        }

        #endregion

        /// <summary>
        /// Records the tab on the tab view, then activates the scroll view for the tab read back
        /// from it.
        /// </summary>
        private void SetTab(MissionTabManagerView.MissionTabType missionTabType)
        {
            this.missionTabManagerView.CurrentTab = missionTabType;
            this.missionScrollViewManager.SetActive(this.missionTabManagerView.CurrentTab);
        }

        /// <summary>
        /// Card id 0 means no card and is ignored. Weapon, Protector and Art cards open the card
        /// detail scene additively with isLimitStory set; any other card type shows the common
        /// object detail popup.
        /// </summary>
        public override void OnPressCard( int cardMstId , int cardDataId = 0, GameObject view = null )
        {
            if( cardMstId == 0 )
            {
                return;
            }

            var cardModel = CardModelRepository.Instance.GetCardModel(cardMstId);
            if ( cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector || cardModel.CardType == CardType.Art)
            {
                // カード詳細
                var cardDetailControllerInitialData = new CardDetailController.InitialData()
                {
                    cardMstId = cardMstId,
                    cardDataId = cardDataId,
                    isAdditive = true,
                    isLimitStory = true,
                };
                OnAliveTransitionSceneStart<CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), cardDetailControllerInitialData, TransitionTime);
            }
            else
            {
                // コモンポップアップ
                var commonObjectDetailPopupInitData = new CommonObjectDetailPopup.InitData()
                {
                    cardModel = cardModel,
                };
                OnShowPopup(CommonObjectDetailPopupName, commonObjectDetailPopupInitData);
            }
        }

        /// <summary>
        /// Forwards to OnPressCard, so a click and a press behave the same.
        /// </summary>
        public override void OnClickCard( int cardMstId , int cardDataId = 0, GameObject view = null )
        {
            this.OnPressCard(cardMstId, cardDataId, view);
        }
    }
}
