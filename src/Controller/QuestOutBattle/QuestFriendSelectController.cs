/*
 * Lets the player pick friends to join a quest. Start loads the friend list, wraps it in a
 * selection model, and builds the count display, sort display and paged list from that model.
 * Sort, name search and selection handlers change the model first and then refresh the parts that
 * depend on it. Confirming writes the selection to local data and moves on to the unit setup
 * scene.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using Alice.View.QuestOutBattle;
using UnityEngine;
using System.Collections;
using Alice.Model.QuestOutBattle;
using System;
using Aries.Common;
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;
using Alice.Model.Mst;
using Alice.View.CardMerge;
using Alice.EventHandler.Common;

namespace Alice.Controller.QuestOutBattle
{
    public class QuestFriendSelectController : BaseQuestOutBattleController,
        IQuestFriendSelectEventHandller, IPagerEventHandler
    {
        [Header("選択可能フレンド数")]
        [SerializeField]
        FriendSelectCountParts friendSelectCountParts;
        [SerializeField]
        FriendSelectSortingSelectParts friendSelectSortingSelectParts;
        [SerializeField]
        QuestFriendSelectList questFriendSelectList;
        [SerializeField]
        Text titleText;

        /// <summary>
        /// Set once loading has finished. Every handler below reads or changes it, so the list and
        /// count views always reflect its current sort, filter and selection.
        /// </summary>
        QuestFriendSelectModel questFriendSelectModel;

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        protected override void Awake()
        {
            var userStoredDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
            if (userStoredDataModel.QuestMapGroupType == QuestMapGroupType.Impulse)
            {
                ViewBackType = BackType.QuestCollapse;
            }
            else if (userStoredDataModel.QuestMapGroupType == QuestMapGroupType.Hatred)
            {
                ViewBackType = BackType.QuestHatred;
            }
            else if (userStoredDataModel.QuestMapGroupType == QuestMapGroupType.Real)
            {
                ViewBackType = BackType.QuestReal;
            }
            base.Awake();
        }

        /// <summary>
        /// Shows the mask, waits for the model, builds the view, waits one frame, then plays the
        /// transition-in animation.
        /// </summary>
        IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            yield return StartCoroutine(InitializeModel((model) => this.questFriendSelectModel = model));
            InitializeView(questFriendSelectModel);
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
            yield break;
        }

        /// <summary>
        /// Waits until the friend list callback sets its flag, then turns the raw data into friend
        /// models before building the selection model.
        /// </summary>
        IEnumerator InitializeModel(Action<QuestFriendSelectModel> callback)
        {
            var hasGotFriendList = false;
            var questFriendDataModelList = new List<QuestFriendDataModel>();
            api.GetFriendList(list =>
            {
                questFriendDataModelList = list;
                hasGotFriendList = true;
            });
            yield return new WaitUntil(() => hasGotFriendList);
            var questFriendModelList = AriesSingleton<QuestFriendModelFactory>.Instance.CreateList(questFriendDataModelList);
            callback(AriesSingleton<QuestFriendSelectModelFactory>.Instance.Create(questFriendModelList));
        }

        public void InitializeView(QuestFriendSelectModel questFriendSelectModel)
        {
            // The title is set to a fixed text literal.
            titleText.text = "選擇同行朋友";
            friendSelectCountParts.Initialize(questFriendSelectModel);
            friendSelectSortingSelectParts.Initialize(questFriendSelectModel);
            questFriendSelectList.Initialize(questFriendSelectModel.QuestFriendModelList);
        }

        public void OnClickShowSortSettingPopupButton()
        {
            this.OnShowPopup("FriendSelectSortingPopupParts", questFriendSelectModel);
        }

        public void OnClickDecideSortSettingButton(FriendSelectSortingPopupParts popupView)
        {
            // Closes the popup first, then reads its sort values into the model. The sort display
            // and list are rebuilt from the model's reordered friend list.
            this.OnHidePopup(popupView);
            questFriendSelectModel.SetSortParam(popupView.SortOrderBy, popupView.SortParam);
            friendSelectSortingSelectParts.Initialize(questFriendSelectModel);
            questFriendSelectList.Initialize(questFriendSelectModel.QuestFriendModelList);
        }

        public void OnEndEditNameSearchInputField(string inputFieldText)
        {
            // Only the list is rebuilt, because the name filter changes which friends appear but
            // not the selection count or the sort settings.
            questFriendSelectModel.SetNameSearchCondition(inputFieldText);
            questFriendSelectList.Initialize(questFriendSelectModel.QuestFriendModelList);
        }

        public void OnClickSelectJoinFriendButton(QuestFriendModel questFriendModel)
        {
            // The model decides whether this friend can be selected. When it refuses, neither the
            // model nor the views change.
            if (!questFriendSelectModel.CanSelectFriend(questFriendModel))
            {
                return;
            }
            
            questFriendSelectModel.SelectJoinFriend(questFriendModel);
            // Refreshes the count and only this friend's entry instead of rebuilding the whole
            // list.
            friendSelectCountParts.Initialize(questFriendSelectModel);
            questFriendSelectList.UpdateSelectJoinFriend(questFriendModel);
        }

        public void OnClickDecideJoinFriendButton()
        {
            // Writes the current selection to local data before leaving, so the unit setup scene
            // can read it.
            questFriendSelectModel.UpdateLocalData();

            extension.TransitionToQuestSetUnitInfoScene();


        }
        /// <summary>
        /// Both pager arrows only move the list between pages; the model and its selection stay
        /// unchanged.
        /// </summary>
        public void OnPagerPrevArrowClicked()
        {
            questFriendSelectList.PrevPage();
        }

        public void OnPagerNextArrowClicked()
        {
            questFriendSelectList.NextPage();
        }
    }
}
