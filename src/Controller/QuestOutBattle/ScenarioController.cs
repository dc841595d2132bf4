/*
 * Plays story scenes before and after quest battles, and replays them from the museum. Initialize
 * takes either pre-battle or post-battle data and copies it into fields. Start then loads the
 * story entry for the current story index and number into the scenario manager, and in museum mode
 * shows the previous/next buttons and the stage title. When a story ends, OnNextScene looks for
 * the next story number under the same index and replays in place if one exists. Otherwise it
 * moves on to battle creation, the quest result or the tutorial quest. Museum buttons step a
 * one-based position through a list of scenario ids and reopen this scene or the poem scene for
 * that entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Scenario;
using Alice.Manager.Scenario;
using Alice.Model.Common;
using Alice.Model.NavigatorTalk;
using Alice.Model.QuestBattle;
using Alice.Model.QuestOutBattle;
using Alice.Model.User;
using Alice.View.Scenario;
using Aries.Common;
using UnityEngine;

namespace Alice.Controller.QuestOutBattle
{
    public class ScenarioController : BaseQuestOutBattleController, IScenarioEventHandler
    {
        [SerializeField]
        private ScenarioManager scenarioManager;

        [SerializeField]
        private MuseumButtonPartsView museumButtonPartsView;

        private QuestViewType questViewType;
        /// <summary>
        /// Story index and number pick the entries loaded from the story repository; storyNo goes
        /// up by one each time OnNextScene finds another story under the same index.
        /// </summary>
        private int storyIndex = 1;
        private int storyNo = 1;
        private int questStageMstId = 1;
        private int deckDataId = 1;
        private int questDataId;
        private IEnumerable<AliceQuestStoryMstModel> aliceQuestStoryMstModelList;
        private bool isTutorial;
        private bool isMuseum;
        /// <summary>
        /// Museum mode only: the scenario ids in museum order, which museumListIndex walks through.
        /// </summary>
        private List<int> questScenarioMstIdList;
        private int characterUniqueId;
        /// <summary>
        /// One-based position in questScenarioMstIdList: MuseumTransition reads entry
        /// museumListIndex - 1, so position 1 is the first id.
        /// </summary>
        public int museumListIndex;

        /// <summary>
        /// Set only from the completion callback of the navigator talk that the skip button starts.
        /// </summary>
        private bool isNaviExtensionInitialized;
        private NavigatorTalkControllerExtension naviExtension;

        /// <summary>
        /// Data for a story shown before a battle or from the museum; questDataId is not a
        /// constructor parameter and stays 0.
        /// </summary>
        public class InitialPreData : BaseInitialData
        {
            public QuestViewType questViewType;
            public int storyIndex;
            public int questStageMstId;
            public int deckDataId;
            public int questDataId;
            public bool isTutorial;
            public bool isMuseum;
            public int storyNo;

            public List<int> questScenarioMstIdList;
            public int characterUniqueId;
            public int museumListIndex;

            public InitialPreData(int storyIndex,
                int questStageMstId,
                int deckDataId,
                bool isTutorial = false,
                int storyNo = 1,
                bool isMuseum = false,
                List<int> questScenarioMstIdList = null,
                int characterUniqueId = 0,
                int museumListIndex = 0)
            {
                this.questViewType = QuestViewType.Pre;
                this.storyIndex = storyIndex;
                this.questStageMstId = questStageMstId;
                this.deckDataId = deckDataId;
                this.isTutorial = isTutorial;
                this.isMuseum = isMuseum;
                this.storyNo = storyNo;
                this.questScenarioMstIdList = questScenarioMstIdList;
                this.characterUniqueId = characterUniqueId;
                this.museumListIndex = museumListIndex;
            }
        }

        /// <summary>
        /// Data for a story shown after a battle; the constructor does not set deckDataId or
        /// isTutorial, so they stay 0 and false.
        /// </summary>
        public class InitialPostData : BaseInitialData
        {
            public QuestViewType questViewType;
            public int storyIndex;
            public int questStageMstId;
            public int deckDataId;
            public int questDataId;
            public bool isTutorial;
            public int storyNo;

            public InitialPostData(int storyIndex, int questDataId, int questStageMstId, int storyNo = 1)
            {
                this.questViewType = QuestViewType.Post;
                this.storyIndex = storyIndex;
                this.questDataId = questDataId;
                this.questStageMstId = questStageMstId;
                this.storyNo = storyNo;
            }
        }

        protected override bool IsViewHeader
        {
            get { return false; }
        }

        protected override bool IsViewFooter
        {
            get { return false; }
        }

        protected override bool IsNeverSleep
        {
            get { return true; }
        }

        protected override bool IsPlayBgmCommon
        {
            get { return false; }
        }

        /// <summary>
        /// Dispatches on the runtime type of the data; any other type is ignored and the fields
        /// keep their values. Post data passes no museum arguments, so the private overload sets
        /// isMuseum false, the id list null, characterUniqueId 0 and museumListIndex -1.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var preData = data as InitialPreData;
            if (preData != null)
            {
                this.Initialize(preData.questViewType,
                    preData.storyIndex,
                    preData.questStageMstId,
                    preData.deckDataId,
                    preData.questDataId,
                    preData.storyNo,
                    preData.isTutorial,
                    preData.isMuseum,
                    preData.questScenarioMstIdList,
                    preData.characterUniqueId,
                    preData.museumListIndex);
                return;
            }

            var postData = data as InitialPostData;
            if (postData != null)
            {
                this.Initialize(postData.questViewType,
                    postData.storyIndex,
                    postData.questStageMstId,
                    postData.deckDataId,
                    postData.questDataId,
                    postData.storyNo,
                    postData.isTutorial);
                return;
            }
        }

        /// <summary>
        /// Overwrites every story and museum field at once, which OnNextScene relies on when it
        /// reuses this controller for the next story number.
        /// </summary>
        private void Initialize(QuestViewType questViewType,
            int storyIndex,
            int questStageMstId,
            int deckDataId,
            int questDataId,
            int storyNo,
            bool isTutorial,
            bool isMuseum = false,
            List<int> questScenarioMstIdList = null,
            int characterUniqueId = 0,
            int museumIListndex = -1)
        {
            this.questViewType = questViewType;
            this.storyIndex = storyIndex;
            this.questStageMstId = questStageMstId;
            this.deckDataId = deckDataId;
            this.questDataId = questDataId;
            this.isTutorial = isTutorial;
            this.storyNo = storyNo;
            this.isMuseum = isMuseum;
            this.questScenarioMstIdList = questScenarioMstIdList;
            this.characterUniqueId = characterUniqueId;
            this.museumListIndex = museumIListndex;
        }

        void Start()
        {
            ScenarioInit();
        }

        /// <summary>
        /// Only the first matching story entry is passed to the scenario manager; with no match
        /// FirstOrDefault passes null.
        /// </summary>
        private void ScenarioInit()
        {
            var aliceQuestStoryMstModelList = AriesSingleton<AliceQuestStoryMstModelRepository>.Instance.GetByStoryIndexAndStoryNo(storyIndex, storyNo);
            StartCoroutine(scenarioManager.Init(aliceQuestStoryMstModelList.FirstOrDefault()));

            if (isMuseum)
            {
                // Example with three ids: position 1 turns on only the left button, position 3
                // only the right, position 2 both. A single id at position 1 shows neither, and a
                // position below 1 or above the count matches no branch that turns a button on.
                var isActiveRightBtn = false;
                var isActiveLeftBtn = false;
                var questScenarioMstIdListCount = questScenarioMstIdList.Count();

                // 左右ボタンの表示切り替え
                if (this.museumListIndex < 1)
                {
                    // このパターンは存在しないので、うっかり来てしまった場合には左右ボタンを表示しないようにしておく
                    isActiveRightBtn = false;
                    isActiveLeftBtn = false;
                }
                else if (this.museumListIndex == 1 && questScenarioMstIdListCount == 1)
                {
                    // 最初の物語かつ物語が1つしかない
                    isActiveRightBtn = false;
                    isActiveLeftBtn = false;
                }
                else if (this.museumListIndex == 1)
                {
                    // 最初の物語
                    isActiveRightBtn = false;
                    isActiveLeftBtn = true;
                }
                else if (this.museumListIndex == questScenarioMstIdListCount)
                {
                    // 最後の物語
                    isActiveRightBtn = true;
                    isActiveLeftBtn = false;
                }
                else if (this.museumListIndex > 0 && this.museumListIndex <= questScenarioMstIdListCount)
                {
                    // 最初、最後以外の物語
                    isActiveRightBtn = true;
                    isActiveLeftBtn = true;
                }

                // The title on the museum bar is the name of the stage being played.
                var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(this.questStageMstId);
                var mainTitle = questStageMstModel.Name;

                this.museumButtonPartsView.gameObject.SetActive(true);
                this.museumButtonPartsView.SetUI(isActiveRightBtn, isActiveLeftBtn, mainTitle);
            }
        }

        #region IScenarioEventHandler

        /// <summary>
        /// At the last museum position, a skip also starts the clear navigator talk for this stage
        /// if it has not finished yet. The skip is passed to the scenario manager with the museum
        /// flag in every case.
        /// </summary>
        public void OnSkipButtonClicked()
        {
            // lastだったら
            if (this.isMuseum && this.museumListIndex == this.questScenarioMstIdList.Count())
            {
                // The flag is raised only in the completion callback, so it stays false while the
                // talk is running.
                if (!isNaviExtensionInitialized)
                {
                    naviExtension = GetComponent<NavigatorTalkControllerExtension>();
                    naviExtension.Initialize(NavigatorTalkType.MainQuestClear, questStageMstId, string.Empty, string.Empty);
                    StartCoroutine(naviExtension.WaitEndNavigatorTalk(() =>
                    {
                        isNaviExtensionInitialized = true;
                    }));
                }
            }

            this.scenarioManager.OnScenarioSkip(this.isMuseum);
        }

        /// <summary>
        /// In museum mode this acts as the skip button instead of moving to the next scene.
        /// </summary>
        public void OnSkipSceneButtonClicked()
        {
            if (this.isMuseum)
            {
                OnSkipButtonClicked();
                return;
            }

            this.scenarioManager.MoveToNextScene();
        }

        /// <summary>
        /// Tutorial stories skip the next-story lookup and go to the tutorial quest.
        /// </summary>
        public void OnNextScene()
        {
            // チュートリアル完了時の処理
            if (isTutorial)
            {
                StartCoroutine(this.TransitionTutorialQuest());
                return;
            }

            // Example: after story 5-1 the lookup is for 5-2; if that has entries the controller
            // reinitializes and plays it here, otherwise the quest flow continues.
            var tempStoryNo = storyNo + 1;
            var aliceQuestStoryMstModelList = AriesSingleton<AliceQuestStoryMstModelRepository>.Instance.GetByStoryIndexAndStoryNo(storyIndex, tempStoryNo);

            switch (this.questViewType)
            {
                case QuestViewType.Pre:
                    if (aliceQuestStoryMstModelList.Count() > 0)
                    {
                        // Built from the current fields with the next number; museum values are
                        // not passed, so they take the constructor defaults.
                        var preData = new InitialPreData(storyIndex: storyIndex, questStageMstId: questStageMstId, deckDataId: deckDataId, isTutorial: isTutorial, storyNo: tempStoryNo);
                        Initialize(preData);
                        StartCoroutine(scenarioManager.Init(aliceQuestStoryMstModelList.FirstOrDefault()));
                    }
                    else
                    {
                        // No further pre-battle story: start the battle for this stage with the
                        // stored deck id.
                        extension.TransitionToQuestSceneAsCreateBattle(questStageMstId, deckDataId, isEventQuest: false);
                    }
                    break;

                case QuestViewType.Post:
                    if (aliceQuestStoryMstModelList.Count() > 0)
                    {
                        var postData = new InitialPostData(storyIndex: storyIndex, questDataId: questDataId, questStageMstId: questStageMstId, storyNo: tempStoryNo);
                        Initialize(postData);
                        StartCoroutine(scenarioManager.Init(aliceQuestStoryMstModelList.FirstOrDefault()));
                    }
                    else
                    {
                        // No further post-battle story: show the result for this quest data id and
                        // stage.
                        extension.TransitionToQuestResultScene(questDataId, questStageMstId);
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion
        
        #region MuseumButtonEvent

        /// <summary>
        /// Both museum arrows only shift the one-based position and let MuseumTransition open the
        /// entry found there.
        /// </summary>
        public void OnMuseumBackScenarioButton()
        {
            museumListIndex--;
            MuseumTransition();
        }

        public void OnMuseumNextScenarioButton()
        {
            museumListIndex++;
            MuseumTransition();
        }

        /// <summary>
        /// The data is built with zero arguments, then its stage, area, character, map group and
        /// story index are filled from this scene. The map group is found by walking from the stage
        /// master to the area master to the map master.
        /// </summary>
        public void OnMuseumSceneCloseButton()
        {
            var initialData = new Alice.Controller.Museum.MuseumMainStoryController.InitialData(0, 0, 0, QuestMapGroupType.Impulse, 0);
            var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(this.questStageMstId);
            var aliceQuestAreaMstModel = AriesSingleton<AliceQuestAreaMstModelRepository>.Instance.GetByQuestAreaMstId(questStageMstModel.QuestAreaMstId);
            var questMapMstId = aliceQuestAreaMstModel.QuestMapMstId;
            var aliceQuestMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId(questMapMstId);


            initialData.questStageMstId = this.questStageMstId;
            initialData.questAreaMstId = questStageMstModel.QuestAreaMstId;
            initialData.characterUniqueId = this.characterUniqueId;
            initialData.questMapGroupType = aliceQuestMapMstModel.MapGroup;
            initialData.storyIndex = this.storyIndex;

            OnTransitionSceneStart<Alice.Controller.Museum.MuseumMainStoryController>(AppDefine.SceneType.MuseumMainStory.ToString(), initialData,
                callback: null, time: TransitionTime
            );
        }

        #endregion

        #region チュートリアルクエスト回り

        /// <summary>
        /// チュートリアルクエストへ遷移します
        /// </summary>
        /// <returns></returns>
        private IEnumerator TransitionTutorialQuest()
        {
            // Only the success callback raises the flag, so the wait ends once user data has
            // arrived; errors are routed to OnShowErrorPopup.
            bool isFinishGetUser = false;
            UserModel userModel = null;

            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(
                            (res) =>
                            {
                                isFinishGetUser = true;

                                userModel = res;
                            },
                            OnShowErrorPopup));

            yield return new WaitUntil(() => isFinishGetUser);

            // The tutorial battle uses the user's GvgCharacterMstId and the stage of this story.
            var initData = new Manager.QuestBattle.QuestTutorialController.InitData()
            {
                characterMstId = userModel.GvgCharacterMstId,
                questStageMstId = this.questStageMstId
            };

            OnTransitionSceneStart<Manager.QuestBattle.QuestTutorialController>(AppDefine.SceneType.QuestTutorialController.ToString(), initData,
                callback: null, time: TransitionTime
            );
        }

        #endregion

        /// <summary>
        /// Reads the scenario id at museumListIndex - 1; for example, position 2 in a list of three
        /// reads the second id.
        /// </summary>
        private void MuseumTransition()
        {
            // 物語か詩の取得
            var aliceQuestScenarioMaster = AriesSingleton<AliceQuestScenarioMstModelRepository>.Instance.GetByQuestScenarioMstId(questScenarioMstIdList[this.museumListIndex - 1]);
            // Character-match entries are played as ordinary scenarios; any type other than the
            // three listed stays None, and the second switch then makes no transition.
            QuestScenarioType questScenarioType = QuestScenarioType.None;
            
            switch (aliceQuestScenarioMaster.FirstOrDefault().ScenarioType)
            {
                case QuestScenarioType.CharacterMatch:
                case QuestScenarioType.Scenario:
                    questScenarioType = QuestScenarioType.Scenario;
                    break;

                case QuestScenarioType.Poem:
                    questScenarioType = QuestScenarioType.Poem;
                    break;
            }

            switch (questScenarioType)
            {
                case QuestScenarioType.CharacterMatch:
                case QuestScenarioType.Scenario:
                    // Reopens this scene in museum mode at story number 1 with deck id 1, carrying
                    // the list and the new position so the buttons are worked out again there.
                    var preData = new InitialPreData(
                        storyIndex: aliceQuestScenarioMaster.FirstOrDefault().MatchQuestStoryIndex,
                        questStageMstId: aliceQuestScenarioMaster.FirstOrDefault().QuestStageMstId,
                        deckDataId: 1,
                        isTutorial: false,
                        storyNo: 1,
                        isMuseum: true,
                        questScenarioMstIdList: this.questScenarioMstIdList,
                        characterUniqueId: this.characterUniqueId,
                        museumListIndex: this.museumListIndex);

                    BaseController.Instance.OnTransitionSceneStart<Controller.QuestOutBattle.ScenarioController>(AppDefine.SceneType.Scenario.ToString(), preData,
                        callback: null, time: TransitionTime
                    );
                    break;

                case QuestScenarioType.Poem:
                    // Poem entries go to the poem scene with the same museum list and position, so
                    // stepping can carry on from there.
                    var initialData = new Poem.PoemController.InitialPreData(
                        storyIndex: aliceQuestScenarioMaster.FirstOrDefault().MatchQuestStoryIndex,
                        questStageMstId: aliceQuestScenarioMaster.FirstOrDefault().QuestStageMstId,
                        deckDataId: 1,
                        isMuseum: true,
                        questScenarioMstIdList: this.questScenarioMstIdList,
                        characterUniqueId: this.characterUniqueId,
                        museumListIndex: this.museumListIndex);

                    BaseController.Instance.OnTransitionSceneStart<Controller.Poem.PoemController>(AppDefine.SceneType.Poem.ToString(), initialData,
                        callback: null, time: TransitionTime
                    );
                    break;

                default:
                    break;
            }
        }
    }
}
