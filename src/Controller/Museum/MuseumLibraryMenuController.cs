/*
 * Builds the museum library menu: Start shows the transition mask, loads quest map data through
 * the repository coroutine, turns it into a QuestLibraryModel for the list view, and then plays
 * the transition-in. Menu buttons open the main story scene filtered to one of three map groups.
 * Going back always leads to the museum top scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Museum;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using Alice.View.Common.Back;
using Alice.View.Museum;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;

namespace Alice.Controller.Museum
{
    /// <summary>
    /// 博物館ライブラリーメニュー.
    /// </summary>
    public class MuseumLibraryMenuController : BaseController, IMuseumLibraryMenuEventHandler
    {
        /// <summary>
        /// Receives the library model once the map data has loaded.
        /// </summary>
        [SerializeField]
        private MuseumLibraryMenuListView  museumLibraryMenuListView;

# region private メンバ変数

        private QuestLibraryModel questLibraryModel;

        /// <summary>
        /// Forwarded through InitializeModel and GetMapModelList to
        /// QuestMapModelFactory.CreateList.
        /// </summary>
        private QuestMapGroupType doReleaseEffectMapGroupType;
        # endregion

        /// <summary>
        /// Start starts the transition-in animation itself after the view is filled.
        /// </summary>
        protected override bool IsAutoTransition {
            get { return false; }
        }

        /// <summary>
        /// The back type is set before base.Awake runs.
        /// </summary>
        protected override void Awake () {
            ViewBackType = BaseController.BackType.Museum;
            base.Awake ();
        }

        /// <summary>
        /// Yielding on StartCoroutine waits until InitializeModel has finished, so
        /// questLibraryModel is set before InitializeView reads it.
        /// </summary>
        private IEnumerator Start () {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(Alice.View.Common.MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);

            yield return StartCoroutine(InitializeModel(doReleaseEffectMapGroupType, (model) => {
                questLibraryModel = model;
            }));

            InitializeView(questLibraryModel);

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        /// <summary>
        /// Wraps the callback-based map fetch as a coroutine. The list starts empty and is replaced
        /// by the fetched maps.
        /// </summary>
        private IEnumerator InitializeModel(QuestMapGroupType doReleaseEffectMapGroupType, Action<QuestLibraryModel> callback)
        {
            var hasGotMapList = false;
            var questMapList = new List<QuestMapModel>();
            GetMapModelList(doReleaseEffectMapGroupType, (list) => {
                questMapList = list;
                hasGotMapList = true;
            });

            // The flag is set by the callback. If the request fails, the error popup is shown and
            // the callback gets the maps stored before the request.
            yield return new WaitUntil(() => hasGotMapList);

            callback(QuestLibraryModelFactory.Instance.Create(questMapList));
        }

        private void InitializeView(QuestLibraryModel questLibraryModel)
        {
            museumLibraryMenuListView.Initialize(questLibraryModel);
        }

        /// <summary>
        /// Starts the repository coroutine and converts each raw list it returns into QuestMapModel
        /// objects before calling back.
        /// </summary>
        private void GetMapModelList(QuestMapGroupType doReleaseEffectMapGroupType, Action<List<QuestMapModel>> callback)
        {
            StartCoroutine(QuestMapDataModelRepository.Instance.GetModelList(
                list => { callback(QuestMapModelFactory.Instance.CreateList(list, doReleaseEffectMapGroupType)); },
                OnShowErrorPopup));
        }

        #region イベント処理

        /// <summary>
        /// The initial data starts with the Impulse group. Each case sets characterUniqueId to 0
        /// and its own group, so QuestHatred opens the main story scene for the Hatred group. Any
        /// other button type does nothing.
        /// </summary>
        public void OnMuseumLibraryMenuButton(MuseumLibraryMenuButton.Type type)
        {
            var museumMainStoryControllerInitialData =
                new MuseumMainStoryController.InitialData(0, 0, 0,
                    Model.QuestOutBattle.QuestMapGroupType.Impulse, 0);

            switch (type)
            {
                case MuseumLibraryMenuButton.Type.QuestImpulse:
                    museumMainStoryControllerInitialData.characterUniqueId = 0;
                    museumMainStoryControllerInitialData.questMapGroupType = Model.QuestOutBattle.QuestMapGroupType.Impulse;
                    OnTransitionSceneStart<MuseumMainStoryController>(AppDefine.SceneType.MuseumMainStory.ToString(), museumMainStoryControllerInitialData, null, TransitionTime);
                    break;

                case MuseumLibraryMenuButton.Type.QuestHatred:
                    museumMainStoryControllerInitialData.characterUniqueId = 0;
                    museumMainStoryControllerInitialData.questMapGroupType = Model.QuestOutBattle.QuestMapGroupType.Hatred;
                    OnTransitionSceneStart<MuseumMainStoryController>(AppDefine.SceneType.MuseumMainStory.ToString(), museumMainStoryControllerInitialData, null, TransitionTime);
                    break;

                case MuseumLibraryMenuButton.Type.QuestReal:
                    museumMainStoryControllerInitialData.characterUniqueId = 0;
                    museumMainStoryControllerInitialData.questMapGroupType = Model.QuestOutBattle.QuestMapGroupType.Real;
                    OnTransitionSceneStart<MuseumMainStoryController>(AppDefine.SceneType.MuseumMainStory.ToString(), museumMainStoryControllerInitialData, null, TransitionTime);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Ignores isAdditive and always asks BaseController.Instance to load MuseumTop.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            BaseController.Instance.OnTransitionSceneStart(Config.AppDefine.SceneType.MuseumTop, true);
        }

        /// <summary>
        /// Resets the back button to its default type before a move to the quest menu or the gacha
        /// animation, then lets the base class run the transition.
        /// </summary>
        public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
        {
            if (sceneName == AppDefine.SceneType.QuestMenu.ToString() || sceneName == AppDefine.SceneType.GachaAnimation.ToString())
            {
                SingletonMonoBehaviour<BackCanvas>.Instance.Init(BackType.Default, null);
            }

            base.PreTransitionSequence(sceneName, transitionSequence);
        }

        #endregion
    }
}
