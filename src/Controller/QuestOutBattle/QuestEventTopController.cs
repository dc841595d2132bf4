/*
 * Shows the list of event quest areas. Start covers the screen with a transition mask and starts
 * the common BGM. It then waits for the event area list request, builds the model and view from
 * it, and plays the transition-in animation. Selecting an event area opens that area's stage menu,
 * and going back always leads to the quest menu.
 */
using Alice.Config;
using Alice.EventHandler.QuestOutBattle;
using Alice.Manager.Bgm;
using Alice.Manager.Common;
using Alice.Model.Mst;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using Alice.View.QuestOutBattle;
using Aries.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.QuestOutBattle
{
    public class QuestEventTopController : BaseQuestOutBattleController,
        IQuestEventTopEventHandller
    {
        [SerializeField]
        GameObject questEventListText;

        [SerializeField]
        QuestEventTopList questEventTopList;
        QuestEventTopModel questEventTopModel;

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the back type from the stored map group the same way as the other quest
        /// controllers; any other group leaves ViewBackType unchanged.
        /// </summary>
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

        IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            BgmManager.PlayCommon();
            // Waits for the model to be loaded and stored before the list and header are built
            // from it.
            yield return StartCoroutine(InitializeModel((model) => this.questEventTopModel = model));
            InitializeView(questEventTopModel);

            // Waits one frame after building the view before starting the transition-in animation,
            // since automatic transition is turned off.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
            yield break;
        }

        IEnumerator InitializeModel(Action<QuestEventTopModel> callback)
        {
            // The flag is set only by the request's callback, and the WaitUntil blocks until then.
            // The empty list is a default that the callback replaces.
            var hasInitializedQuestEventAreaList = false;
            var questEventAreaModelList = new List<QuestEventAreaModel>();
            api.GetEventAreaList(list =>
            {
                questEventAreaModelList = list;
                hasInitializedQuestEventAreaList = true;
            });
            yield return new WaitUntil(() => hasInitializedQuestEventAreaList);
            callback(AriesSingleton<QuestEventTopModelFactory>.Instance.Create(questEventAreaModelList));
        }

        void InitializeView(QuestEventTopModel questEventTopModel)
        {
            questEventTopList.Initialize(questEventTopModel);
            InitializeQuestHeader();
        }

        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            // Overrides the base back behavior so going back from here always opens the quest
            // menu.
            extension.TransitionToQuestMenuScene();
        }

        public void OnClickQuestEventSelectButton(QuestEventAreaModel questEventAreaModel)
        {
            // Masks the screen, then opens the stage menu for the chosen event's area master id.
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            extension.TransitionToQuestStageMenuSceneFromEvent(questEventAreaModel.AliceQuestAreaMstModel.QuestAreaMstId);
        }
    }
}
