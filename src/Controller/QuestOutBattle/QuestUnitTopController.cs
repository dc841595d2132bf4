/*
 * Runs the screen that lists joinable unit quests, split into Random, Friend and GuildMember tabs.
 * Start masks the screen and requests all three tab lists. It waits for every reply, builds the
 * model from them, then draws the view for the tab held in a static field, so a tab chosen earlier
 * shows again when the screen reopens. Tab clicks and the update button rebuild the view from the
 * same model. Choosing a stage records its stage and area ids before moving to the stand-by scene.
 */
#region

using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.Common;
using Alice.Model.Config;
using Alice.Model.Mst;
using Alice.Model.QuestBattle;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using Alice.View.QuestOutBattle;
using Aries.Common;
using Aries.Http;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

#endregion

namespace Alice.Controller.QuestOutBattle
{
    public class QuestUnitTopController : BaseQuestOutBattleController,
        IQuestBossDetailPopupButtonClickEventHandller,
        IQuestBossDetailPopupButtonPressEventHandller,
        IQuestJoinStageSelectButtonEventHandller,
        IQuestJoinUpdateButtonEventHandller
    {
        [SerializeField]
        private Text titleText;

        [SerializeField]
        private QuestUnitTopView questUnitTopView;

        private QuestUnitTopModel questUnitTopModel;

        /// <summary>
        /// Static, so it outlives this controller and the next visit opens on the last tab clicked;
        /// until a tab is clicked it holds the enum's default value.
        /// </summary>
        private static QuestUnitTopModel.TabType tabTypeReserved;

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        /// <summary>
        /// Picks the back-navigation target from the stored map group before base.Awake runs; any
        /// other map group leaves ViewBackType as it was.
        /// </summary>
        protected override void Awake()
        {
            var questUserStoredDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();

            if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Impulse)
            {
                ViewBackType = BackType.QuestCollapse;
            }
            else if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Hatred)
            {
                ViewBackType = BackType.QuestHatred;
            }
            else if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Real)
            {
                ViewBackType = BackType.QuestReal;
            }

            base.Awake();
        }

        /// <summary>
        /// The model must exist before InitializeView reads it, and the transition-in animation
        /// starts one frame after the view is filled while the transition mask is up.
        /// </summary>
        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            Alice.Manager.Bgm.BgmManager.PlayCommon();

            yield return StartCoroutine(InitializeModel(model => questUnitTopModel = model));
            InitializeView(questUnitTopModel);
            
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        /// <summary>
        /// Fires the three list requests back to back without waiting between them, so they may
        /// finish in any order; each callback swaps in its list and raises its own flag.
        /// </summary>
        private IEnumerator InitializeModel(System.Action<QuestUnitTopModel> callback)
        {
            bool hasInitializedListAsRandom = false;
            List<QuestJoinStageModel> stageModelAsRandomList = new List<QuestJoinStageModel>();
            api.GetUnitQuestList(QuestUnitTopModel.ConvertTabToJoinType(QuestUnitTopModel.TabType.Random),
                list =>
                {
                    stageModelAsRandomList = list;
                    hasInitializedListAsRandom = true;
                });

            bool hasInitializedListAsFriend = false;
            List<QuestJoinStageModel> stageModelAsFriendList = new List<QuestJoinStageModel>();
            api.GetUnitQuestList(QuestUnitTopModel.ConvertTabToJoinType(QuestUnitTopModel.TabType.Friend),
                list =>
                {
                    stageModelAsFriendList = list;
                    hasInitializedListAsFriend = true;
                });

            bool hasInitializedListAsGuildMember = false;
            List<QuestJoinStageModel> stageModelAsGuildMemberList = new List<QuestJoinStageModel>();
            api.GetUnitQuestList(QuestUnitTopModel.ConvertTabToJoinType(QuestUnitTopModel.TabType.GuildMember),
                list =>
                {
                    stageModelAsGuildMemberList = list;
                    hasInitializedListAsGuildMember = true;
                });

            // Polls every frame until all three callbacks have run, so the model is built only
            // once all three lists are present.
            yield return new WaitUntil(() =>
                hasInitializedListAsRandom && hasInitializedListAsFriend && hasInitializedListAsGuildMember);

            // The factory starts the model on the Random tab; InitializeView then switches it to
            // the reserved tab.
            callback(AriesSingleton<QuestUnitTopModelFactory>.Instance.Create(
                QuestUnitTopModel.TabType.Random,
                stageModelAsRandomList,
                stageModelAsFriendList,
                stageModelAsGuildMemberList));
        }

        private void InitializeView(QuestUnitTopModel questUnitTopModel)
        {
            questUnitTopModel.SetTab(tabTypeReserved);
            questUnitTopView.SetQuestUnitTopView(tabTypeReserved);
            questUnitTopView.InitializeView(questUnitTopModel);
            titleText.text = "選擇同行朋友";
           
            InitializeQuestHeader();
        }

        public void OnClickJoinStageSelectButton(int questDataId)
        {
            // Ids of zero or below are ignored: no mask is shown and nothing is stored.
            if (questDataId <= 0)
            {
                return;
            }
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            var questJoinStageDataModel = questUnitTopModel.GetQuestJoinStageModelByQuestDataId(questDataId).QuestJoinStageDataModel;
            // Stage and area ids go into the same stored-data repository Awake reads the map group
            // from, before the scene transition starts.
            AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetQuestStageMstId(questJoinStageDataModel.QuestStageMstId);
            AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetQuestAreaMstId(questJoinStageDataModel.QuestAreaMstId);
            extension.TransitionToQuestUnitStandBySceneAsJoinBattle(questJoinStageDataModel.QuestStageMstId, questJoinStageDataModel.BattleNum, questJoinStageDataModel.QuestDataId);
        }

        /// <summary>
        /// Stores the tab in the static field first so a later visit reopens it, then redraws from
        /// data already loaded without any request.
        /// </summary>
        public void OnClickTabButton(QuestUnitTopModel.TabType tabType)
        {
            tabTypeReserved = tabType;
            questUnitTopModel.SetTab(tabType);
            questUnitTopView.SetQuestUnitTopView(tabType);
            questUnitTopView.InitializeView(questUnitTopModel);
        }

        /// <summary>
        /// Refetches the list for the model's current JoinStatus, hands it to the model and redraws
        /// the view when the reply arrives.
        /// </summary>
        public void OnClickUpdateButton()
        {
            System.Action<List<QuestJoinStageModel>> callback = list =>
            {
                questUnitTopModel.SetQuestJoinStageModelList(list);
                questUnitTopView.InitializeView(questUnitTopModel);
            };

            api.GetUnitQuestList(questUnitTopModel.JoinStatus, callback);
        }

        public void OnPressQuestBossDetailPopupButton(QuestEnemyMstModel questEnemyMstModel,
            QuestEnemyConfigModel questEnemyConfigModel)
        {
            var initData = new QuestStageBossEnemyConfirmPopup.InitialData(questEnemyMstModel, questEnemyConfigModel);
            OnShowPopup("QuestStageBossEnemyConfirmPopup", initData);
        }

        /// <summary>
        /// A click and a press on the boss button open the same boss-detail popup.
        /// </summary>
        public void OnClickQuestBossDetailPopupButton(QuestEnemyMstModel questEnemyMstModel,
            QuestEnemyConfigModel questEnemyConfigModel)
        {
            OnPressQuestBossDetailPopupButton(questEnemyMstModel, questEnemyConfigModel);
        }

        /// <summary>
        /// When the back target is the quest result scene the player goes to the quest menu
        /// instead; every other back target uses the base behaviour.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            var sceneName = GetBackScene();
            if (sceneName == AppDefine.SceneType.QuestResult.ToString())
            {
                extension.TransitionToQuestMenuScene();
            }
            else
            {
                base.OnTransitionSceneBackStart(isAdditive);
            }
        }
    }
}
