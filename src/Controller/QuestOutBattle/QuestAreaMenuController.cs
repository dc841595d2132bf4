/*
 * Runs the quest area menu scene for one quest map. Start shows a transition mask and loads user
 * and area data for the locally stored map. It then builds the views, plays the transition-in
 * animation, and runs the tutorial intro or enables the quest characters. After that it runs the
 * first follow-up step in a fixed priority list that applies. Picking another map level reruns the
 * same load with a different map id. View callbacks arrive through the handler interfaces and
 * mostly become scene transitions or popups. All of them read questAreaMenuModel, so they rely on
 * loading having finished.
 */
using Alice.Config;
using Alice.Controller.Tutorial;
using Alice.EventHandler.QuestOutBattle;
using Alice.Manager.Bgm;
using Alice.Manager.Common;
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.Model.QuestOutBattle;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.View.Common;
using Alice.View.QuestOutBattle;
using Aries.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using RenvaNix.Core.Common;

namespace Alice.Controller.QuestOutBattle
{
    public class QuestAreaMenuController : BaseQuestOutBattleController,
        IQuestChangeMapLevelButtonEventHandller,
        IQuestCharacterShowPopupButtonEventHandller,
        IQuestOutBattleAnimationEventHandler,
        IQuestAreaMovieEventHandller,
        IQuestSelectAreaButtonEventHandller,
        IQuestSelectMenuButtonEventHandller
    {
        [SerializeField]
        QuestAreaMenuList questAreaMenuList;
        [SerializeField]
        QuestMapMenuHeading questMapMenuHeading;
        [SerializeField]
        QuestUnitConfirmPopup questUnitConfirmPopup;
        [SerializeField]
        QuestAreaMenuEffectView effectQuestNewChapter;

        /// <summary>
        /// Assigned only through the callback passed to InitializeModel; it stays null until the
        /// first load finishes and is replaced on each reload after a level change.
        /// </summary>
        QuestAreaMenuModel questAreaMenuModel;

        public class InitialData : BaseInitialData
        {
            public bool doOpenNoticePopup;

            public InitialData(bool doOpenNoticePopup)
            {
                this.doOpenNoticePopup = doOpenNoticePopup;
            }
        }

        /// <summary>
        /// Copied from InitialData in Initialize(BaseInitialData); it keeps its default of false
        /// when no InitialData is passed.
        /// </summary>
        bool doOpenNoticePopup;

        /// <summary>
        /// Returns false, and this class calls StartTransitionInAnimation itself once the model is
        /// loaded and the views are built.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        public override void Initialize(BaseInitialData data)
        {
            // A null argument or one of another BaseInitialData type makes the cast yield null, so
            // the method returns early and the notice popup flag stays false.
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }
            this.doOpenNoticePopup = initialData.doOpenNoticePopup;
        }

        protected override void Awake()
        {
            // Maps the stored map group to the back type: Impulse gives QuestCollapse, Hatred
            // gives QuestHatred and Real gives QuestReal. Any other group leaves ViewBackType as
            // it was.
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

        void Start()
        {
            // The transition mask goes up before the asynchronous load starts, so the screen stays
            // covered until the views are built.
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            var questMapMstId = this.GetLocalAliceQuestMapMstModel().QuestMapMstId;
            StartCoroutine(Initialize(questMapMstId));
        }

        /// <summary>
        /// After loading, each follow-up branch ends with yield break, so only the first step that
        /// applies runs. The movie branches fall through when CheckPlayMovie returns false. For
        /// example, if DoNoticeMovie is true but the movie cannot play and doOpenNoticePopup is
        /// true, the notice popup opens and the release-effect checks are skipped.
        /// </summary>
        IEnumerator Initialize(int questMapMstId)
        {
            yield return StartCoroutine(InitializeModel(questMapMstId, (model) => this.questAreaMenuModel = model));
            InitializeView(questAreaMenuModel);
            // Waits one frame so the views set up in InitializeView have gone through a frame
            // before the transition-in animation starts.
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
            // Tutorial users get the character effect and conversation instead of the normal quest
            // character switch.
            if (questAreaMenuModel.UserModel.IsTutorial())
            {
                yield return StartCoroutine(ExecuteIntroductionTutorial());
            }
            else
            {
                questAreaMenuList.SwitchQuestCharacter(true);
            }

            if (questAreaMenuModel.QuestAreaMovieDataModel.CanShowIntroductionMovie)
            {
                // The callback passed to CheckPlayMovie reloads this scene through
                // TransitionToQuestAreaMenuScene. The coroutine stops only when the movie check
                // reports that it can play.
                System.Action callback = () => extension.TransitionToQuestAreaMenuScene();
                var canPlayIntroductionMovie = SingletonMonoBehaviour<MovieResourceManager>.Instance.CheckPlayMovie(MovieResourceType.questIntroductionMovie, questMapMstId, callback);
                if (canPlayIntroductionMovie)
                {
                    yield break;
                }
            }

            if (questAreaMenuModel.DoNoticeMovie)
            {
                System.Action callback = () => extension.TransitionToQuestAreaMenuScene();
                var canPlayNoticeMovie = SingletonMonoBehaviour<MovieResourceManager>.Instance.CheckPlayMovie(MovieResourceType.questNoticeMovie, questMapMstId, callback);
                if (canPlayNoticeMovie)
                {
                    yield break;
                }
            }

            if (doOpenNoticePopup)
            {
                // Started without being awaited, so the one-second delay inside OpenNoticePopup
                // does not hold up this coroutine, which ends at once.
                StartCoroutine(OpenNoticePopup());
                yield break;
            }
            if (questAreaMenuModel.DoMapReleseEffect)
            {
                MapReleseEffectStart();
                yield break;
            }

            if (questAreaMenuModel.DoAreaReleseEffect)
            {
                AreaReleseEffectStart();
                yield break;
            }

            // A finished map release comes before a forced area release, so with both flags set
            // only the stored new-map group is cleared and the known areas are updated.
            if (questAreaMenuModel.DoneMapReleaseEffect)
            {
                // 新規マップ解放済みの情報をクリアする
                AriesSingleton<QuestUserStoredDataModelRepository>.Instance.ResetNewReleaseMapGroupType();
                questAreaMenuModel.UpdateKnownAreaData();
                yield break;
            }
            if (questAreaMenuModel.DoForceAreaReleaseEffect)
            {
                // Waits for the scroll, the 0.7-second delay and the chapter effect trigger, then
                // records the areas as known.
                yield return StartCoroutine(ForceAreaReleaseEffectStart());
                questAreaMenuModel.UpdateKnownAreaData();
                yield break;
            }
        }

        IEnumerator InitializeModel(int questMapMstId, Action<QuestAreaMenuModel> callback)
        {
            // The user request and the area request are sent together, and each callback sets its
            // own flag. The master data reads below run while both requests are pending.
            var hasFinishedGetUserModel = false;
            UserModel userModel = null;
            extension.GetUserModel((model) =>
            {
                userModel = model;
                hasFinishedGetUserModel = true;
            });
            var hasGetAreaDataModelList = false;
            var canHardMode = false;
            var enableForceAreaRelease = false;
            // This empty list and the null movie model are only defaults; the area callback
            // overwrites them before the WaitUntil lets the method continue.
            List<QuestAreaDataModel> questAreaDataModelList = new List<QuestAreaDataModel>();
            QuestAreaMovieDataModel questAreaMovieDataModel = null;

            extension.GetAreaDataModelList(questMapMstId, (canHard, eForceAreaRelease,  list, qAreaMovieDataModel) =>
            {
                questAreaDataModelList = list;
                canHardMode = canHard;
                enableForceAreaRelease = eForceAreaRelease;
                questAreaMovieDataModel = qAreaMovieDataModel;
                hasGetAreaDataModelList = true;
            });

            var characterModelList = AriesSingleton<CharacterModelRepository>.Instance.GetAllByCharacterMst();
            var aliceQuestAreaGroupMstModelList = AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetListByQuestMapMstId(questMapMstId);

            // Continues only after both callbacks have set their flags, so every value captured by
            // the lambdas is filled in before it is used.
            yield return new WaitUntil(() => hasFinishedGetUserModel && hasGetAreaDataModelList);
            var questAreaModelList = AriesSingleton<QuestAreaModelFactory>.Instance.CreateList(SelectedData.LastAreaMstIdForDisplayAreaMenu,aliceQuestAreaGroupMstModelList, questAreaDataModelList);
            var aliceQuestMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId(questMapMstId);
            var userGameProgressModel = AriesSingleton<UserGameProgressModelRepository>.Instance.Get();
            // The enum comparison uses the underlying values. When this map's group is beyond the
            // user's saved progress group, the local map group type is raised to this map's group.
            if (aliceQuestMapMstModel.MapGroup > userGameProgressModel.QuestMapGroupType)
            {
                extension.SetLocalMapGroupType(aliceQuestMapMstModel.MapGroup);
            }
            // Hands the built model to the caller; Initialize stores it in questAreaMenuModel.
            callback(AriesSingleton<QuestAreaMenuModelFactory>.Instance.Create(questMapMstId, canHardMode, enableForceAreaRelease, questAreaModelList, questAreaMovieDataModel, characterModelList, userModel));
        }

        void InitializeView(QuestAreaMenuModel questAreaMenuModel)
        {
            // Builds the area list first, then the map title heading, then the shared quest
            // header, all from the same model.
            questAreaMenuList.Initialize(questAreaMenuModel);
            questMapMenuHeading.SetQuestMapTitleView(questAreaMenuModel);
            InitializeQuestHeader();
        }

        void MapReleseEffectStart()
        {
            var orderNoList = questAreaMenuModel.GetMapReleseEffectOrderNoList();
            // Unlike AreaReleseEffectStart, this uses the fixed value 6 for newReachedAreaNo and
            // always allows the new area release popup.
            var newReachedAreaNo = 6;
            ReleseEffectStart(questAreaMenuModel, orderNoList, newReachedAreaNo, true);
        }

        void AreaReleseEffectStart()
        {
            var orderNoList = questAreaMenuModel.GetAreaReleseEffectOrderNoList();
            // When the model reports a value of zero or less, ReleseEffectStart returns without
            // animating anything.
            var newReachedAreaNo = questAreaMenuModel.NewReachedAreaNo();
            var canDisplayNewAreaReleasePopup = questAreaMenuModel.CanDisplayNewAreaReleasePopup(newReachedAreaNo);
            ReleseEffectStart(questAreaMenuModel, orderNoList, newReachedAreaNo, canDisplayNewAreaReleasePopup);
        }

        IEnumerator ForceAreaReleaseEffectStart()
        {
            // Scrolls the list to the horizontal position of the last normal quest's order number
            // before the chapter effect plays.
            int questOrderNo = questAreaMenuModel.GetLastNormalQuestOrderNo();
            var horizontalValue = questAreaMenuModel.GetHorizontalValueByOrderNo(questOrderNo);

            questAreaMenuList.SetHorizontalValue(horizontalValue);

            // The 0.7-second pause separates the scroll from the start of the chapter effect;
            // OnFinishNewRelease takes no action for the Chapter type.
            yield return new WaitForSeconds(0.7f);

            effectQuestNewChapter.OnSetQuestNewOpenEffect(QuestAreaMenuEffectViewType.Chapter);
        }

        IEnumerator PlayMovieByPattern(MoviePattern pattern, Action onFinishMovie)
        {
            var isFinishResourceFile = false;
            // The movie resource download runs as its own coroutine and sets the flag from its
            // completion callback. The scene transition waits on that flag, so the movie scene
            // opens only after the files are in place.
            StartCoroutine(SingletonMonoBehaviour<ResourceFileDownloadManager>.Instance.DownloadMovieResourceFileByPattern(pattern, () => isFinishResourceFile = true));
            yield return new WaitUntil(() => isFinishResourceFile);
            // The movie scene gets the pattern, a second argument of 0 and the finish callback.
            // Both movie buttons pass a callback that returns to this scene.
            var initialData = new TutorialMovieController.InitialData(pattern, 0);
            initialData.onFinishMovie = onFinishMovie;
            this.OnTransitionSceneStart<TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), initialData, null, TransitionTime);
        }

        IEnumerator OpenNoticePopup()
        {
            // The popup opens after a one-second delay.
            yield return new WaitForSeconds(1.0f);
            this.OnShowPopup("QuestNoticePopup");
        }

        /// <summary>
        /// Does nothing for an empty order list or an area number of zero or less. Otherwise it
        /// sends the line animation to one of three setups chosen by the map's group. Groups other
        /// than Impulse, Hatred and Real get no animation.
        /// </summary>
        void ReleseEffectStart(QuestAreaMenuModel questAreaMenuModel, List<int> orderNoList, int newReachedAreaNo, bool canDisplayNewAreaReleasePopup)
        {
            if(orderNoList.Count <= 0)
            {
                return;
            }
            if(newReachedAreaNo <= 0)
            {
                return;
            }

            switch (questAreaMenuModel.AliceQuestMapMstModel.MapGroup)
            {
                case QuestMapGroupType.Impulse:
                    questAreaMenuList.SetQuestArea001LineAnimationView(questAreaMenuModel, orderNoList, newReachedAreaNo,canDisplayNewAreaReleasePopup);
                    break;
                case QuestMapGroupType.Hatred:
                    questAreaMenuList.SetQuestArea002LineAnimationView(questAreaMenuModel, orderNoList, newReachedAreaNo, canDisplayNewAreaReleasePopup);
                    break;
                case QuestMapGroupType.Real:
                    questAreaMenuList.SetQuestArea003LineAnimationView(questAreaMenuModel, orderNoList, newReachedAreaNo, canDisplayNewAreaReleasePopup);
                    break;
            }
        }

        public void OnSelectMenuButton(QuestSelectMenuButton.Type type)
        {
            // The mask is shown for every type, but only Library leads to a scene transition.
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            switch (type)
            {
                case QuestSelectMenuButton.Type.Library:
                    extension.TransitionToQuestLibraryMenuScene();
                    break;
            }
        }

        public void OnClickSelectAreaButton(int questAreaMstId, int characterOrderNo, QuestAreaStatus areaStatus)
        {
            // Ignores calls with a non-positive area id or a disabled area before any mask or
            // state change.
            if (questAreaMstId <= 0)
            {
                return;
            }

            if (areaStatus == QuestAreaStatus.Disable)
            {
                return;
            }

            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            // The tutorial mask is turned off and the character order number is stored before the
            // scene changes to the stage menu.
            questAreaMenuList.SwitchTutorialMask(false);
            AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetLastCharacterOrderNo(characterOrderNo);
            extension.TransitionToQuestStageMenuSceneFromArea(questAreaMstId);
        }

        public void OnClickCharacterShowPopup(int characterUniqueId, Sprite characterSprite)
        {
            // All three lookups use the same character unique id against the loaded model, and
            // their results go into the confirm popup's InitData together with the sprite passed
            // in.
            var characterModel = questAreaMenuModel.GetCharacterModelByCharacterUniqueId(characterUniqueId);
            var questAreaCharacterPercentModel = questAreaMenuModel.GetQuestAreaCharacterPercentModelCharacterUniqueId(characterUniqueId);
            var displayFlavorText = questAreaMenuModel.GetQuestAreaWindowText(characterUniqueId);
            this.OnShowPopup<QuestUnitConfirmPopup.InitData>("UnitQuestConfirmPopupParts", new QuestUnitConfirmPopup.InitData(characterModel, characterSprite, questAreaCharacterPercentModel, displayFlavorText));
        }

        public void OnClickChangeMapLevelButton(QuestLevelType questLevelType)
        {
            // Finds the normal map master with the same group as the current map at the requested
            // level.
            var aliceQuestMapMstModel =
                AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByMapTypeAndGroupAndLevel(QuestMapType.Normal, questAreaMenuModel.AliceQuestMapMstModel.MapGroup, questLevelType);
            // With no master for that level, the method logs a warning and keeps the current map
            // and stored level unchanged.
            if (aliceQuestMapMstModel == null)
            {
                Debug.LogWarningFormat(" 該当レベルのマスターが存在しない可能性あり！ mapGroup: {0}, mapGroupLv: {1}", questAreaMenuModel.AliceQuestMapMstModel.MapGroup, questLevelType);
                return;
            }
            AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetQuestLevelType(questLevelType);
            // Stores the new level and reruns the whole load and setup sequence for the new map id
            // within this scene.
            StartCoroutine(Initialize(aliceQuestMapMstModel.QuestMapMstId));
        }

        public void OnClickQuestNoticeMovieButton()
        {
            StartCoroutine(PlayMovieByPattern(MoviePattern.QuestResultReal0410Movie, () => extension.TransitionToQuestAreaMenuScene()));
        }

        public void OnClickQuestIntroductionMovieButton()
        {
            StartCoroutine(PlayMovieByPattern(MoviePattern.QuestRealIntroductionMovie, () => extension.TransitionToQuestAreaMenuScene()));
        }

        public void OnFinishNewRelease(QuestAreaMenuEffectViewType viewType)
        {
            // Only the Story type leads somewhere: it opens the library scene with the release
            // effect for the locally stored map. Chapter and every other type do nothing.
            switch (viewType)
            {
                case QuestAreaMenuEffectViewType.Chapter:
                    break;
                case QuestAreaMenuEffectViewType.Story:
                    extension.TransitionToQuestLibraryMenuSceneWithReleseEffect(GetLocalAliceQuestMapMstModel().QuestMapMstId);
                    break;
                default:
                    break;
            }
        }

        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            var sceneKey = GetBackScene();

            // Going back from the quest result or stage menu scene leads to the quest menu instead
            // of the base back behavior.
            if (sceneKey == AppDefine.SceneType.QuestResult.ToString() || sceneKey == AppDefine.SceneType.QuestStageMenu.ToString())
            {
                extension.TransitionToQuestMenuScene();
                return;
            }
            base.OnTransitionSceneBackStart(isAdditive);
        }

        IEnumerator ExecuteIntroductionTutorial()
        {
            // Plays the tutorial character effect, waits 2.5 seconds, then starts the tutorial
            // conversation.
            questAreaMenuList.ExcuteTutorialCharacterEffect(questAreaMenuModel);
            yield return new WaitForSeconds(2.5f);
            questAreaMenuList.ExcuteTutorialConversation();
        }
    }
}
