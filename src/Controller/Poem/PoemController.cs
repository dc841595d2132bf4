/*
 * Plays the poem pages of one story index and, once the manager reports the last page, moves to
 * the quest battle (pre) or the quest result (post). Initialize chooses the mode by the type of
 * the initial data. Start reads the fields Initialize sets, so the data has to arrive first. In
 * gallery mode the scene also holds the gallery list and a 1-based position in it. The previous
 * and next buttons shift that position and load the scenario scene or this scene for the new
 * entry, passing the list along. The close button returns to the museum main story.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Controller.QuestOutBattle;
using Alice.EventHandler.Scenario;
using Alice.Manager.Poem;
using Alice.Model.QuestOutBattle;
using Alice.View.Scenario;
using Aries.Common;
using UnityEngine;

namespace Alice.Controller.Poem
{
    /// <summary>
    /// Plays a quest's poem before or after its battle, and in gallery mode steps through the
    /// entries of questScenarioMstIdList, like the scenario scene does for stories.
    /// </summary>
    public class PoemController : BaseQuestOutBattleController, IScenarioEventHandler
    {
        /// <summary>
        /// Gets the page list in Start and every skip request; OnNextScene is its way back into
        /// this controller.
        /// </summary>
        [SerializeField]
        private PoemManager poemManager;

        /// <summary>
        /// Stays hidden unless Start turns it on in gallery mode.
        /// </summary>
        [SerializeField]
        private MuseumButtonPartsView museumButtonPartsView;

        private QuestViewType questViewType;
        /// <summary>
        /// These three start at 1 and keep that value when Initialize gets neither data type, so
        /// Start then plays story index 1.
        /// </summary>
        private int storyIndex = 1;
        private int questStageMstId = 1;
        private int deckDataId = 1;
        /// <summary>
        /// Set only by post data and read only by the Post branch of OnNextScene.
        /// </summary>
        private int questDataId;
        private bool isMuseum;
        /// <summary>
        /// Ids of the gallery entries, read 1-based through museumListIndex.
        /// </summary>
        private List<int> questScenarioMstIdList;
        private int characterUniqueId;
        /// <summary>
        /// 1-based position in questScenarioMstIdList; post data sets -1, which lies outside both
        /// button ranges in Start.
        /// </summary>
        public int museumListIndex;

        /// <summary>
        /// Data for the poem before a battle; the gallery passes isMuseum true with its list,
        /// character and position, while other callers can leave those at their defaults.
        /// </summary>
        public class InitialPreData : BaseInitialData
        {
            public QuestViewType questViewType;
            public int storyIndex;
            public int questStageMstId;
            public int deckDataId;
            public bool isMuseum;
            public List<int> questScenarioMstIdList;
            public int characterUniqueId;
            public int museumListIndex;

            public InitialPreData(int storyIndex,
                int questStageMstId,
                int deckDataId,
                bool isMuseum = false,
                List<int> questScenarioMstIdList = null,
                int characterUniqueId = 0,
                int museumListIndex = 0)
            {
                // Fixed to Pre, so OnNextScene leads to the battle.
                this.questViewType = QuestViewType.Pre;
                this.storyIndex = storyIndex;
                this.questStageMstId = questStageMstId;
                this.deckDataId = deckDataId;
                this.isMuseum = isMuseum;
                this.questScenarioMstIdList = questScenarioMstIdList;
                this.characterUniqueId = characterUniqueId;
                this.museumListIndex = museumListIndex;
            }
        }

        /// <summary>
        /// Data for the poem after a battle; it carries no deck or gallery fields.
        /// </summary>
        public class InitialPostData : BaseInitialData
        {
            public QuestViewType questViewType;
            public int storyIndex;
            public int questDataId;
            public int questStageMstId;

            public InitialPostData(int storyIndex, int questDataId, int questStageMstId)
            {
                // Fixed to Post, so OnNextScene leads to the quest result.
                this.questViewType = QuestViewType.Post;
                this.storyIndex = storyIndex;
                this.questDataId = questDataId;
                this.questStageMstId = questStageMstId;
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
        /// Any other data type returns with every field left at its initial value.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var preData = data as InitialPreData;
            if (preData != null)
            {
                this.questViewType = preData.questViewType;
                this.storyIndex = preData.storyIndex;
                this.questStageMstId = preData.questStageMstId;
                this.deckDataId = preData.deckDataId;
                this.isMuseum = preData.isMuseum;
                this.questScenarioMstIdList = preData.questScenarioMstIdList;
                this.characterUniqueId = preData.characterUniqueId;
                this.museumListIndex = preData.museumListIndex;
                return;
            }

            var postData = data as InitialPostData;
            if (postData != null)
            {
                this.questViewType = postData.questViewType;
                this.storyIndex = postData.storyIndex;
                this.questDataId = postData.questDataId;
                this.questStageMstId = postData.questStageMstId;
                // Post data turns gallery mode off and moves the position out of range, so no
                // gallery button can be active.
                this.isMuseum = false;
                this.museumListIndex = -1;
            }
        }

        void Start()
        {
            // Every record of the story index is one poem page; the manager steps through them.
            var storyModelList = AriesSingleton<AliceQuestStoryMstModelRepository>.Instance.GetByStoryIndex(storyIndex).ToList();
            poemManager.PlayPoem(storyModelList);

            if (isMuseum)
            {
                // The gallery path needs questScenarioMstIdList set. Example with 3 entries:
                // position 1 makes only the left button active, 2 makes both active, 3 only the
                // right; left goes with a later entry, right with an earlier one.
                var count = questScenarioMstIdList.Count();
                var isActiveLeftBtn = museumListIndex >= 1 && museumListIndex < count;
                var isActiveRightBtn = museumListIndex > 1 && museumListIndex <= count;
                var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(this.questStageMstId);
                this.museumButtonPartsView.gameObject.SetActive(true);
                // SetUI takes the right flag first, then the left.
                this.museumButtonPartsView.SetUI(isActiveRightBtn, isActiveLeftBtn, questStageMstModel.Name);
            }
        }

        #region IScenarioEventHandler

        public void OnSkipButtonClicked()
        {
            this.poemManager.OnPoemSkip(this.isMuseum);
        }

        public void OnSkipSceneButtonClicked()
        {
            // In the gallery the scene skip acts as the page skip, so MoveToNextScene is never
            // reached there.
            if (this.isMuseum)
            {
                OnSkipButtonClicked();
                return;
            }

            this.poemManager.MoveToNextScene();
        }

        /// <summary>
        /// Called by the poem manager when the last page has played: move on to the battle or the
        /// result.
        /// </summary>
        public void OnNextScene()
        {
            // Any other view type makes no transition.
            switch (this.questViewType)
            {
                case QuestViewType.Pre:
                    extension.TransitionToQuestSceneAsCreateBattle(questStageMstId, deckDataId, false);
                    break;
                case QuestViewType.Post:
                    extension.TransitionToQuestResultScene(questDataId, questStageMstId);
                    break;
            }
        }

        public void OnMuseumBackScenarioButton()
        {
            // Relies on this button being active only when the position is above 1, since
            // MuseumTransition reads the list at position minus 1.
            museumListIndex--;
            MuseumTransition();
        }

        public void OnMuseumNextScenarioButton()
        {
            // Example: position 2 of 3 becomes 3, and MuseumTransition reads list[2].
            museumListIndex++;
            MuseumTransition();
        }

        public void OnMuseumSceneCloseButton()
        {
            // Walks from stage to area to map to find the map group the main story screen needs.
            var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(this.questStageMstId);
            var aliceQuestAreaMstModel = AriesSingleton<AliceQuestAreaMstModelRepository>.Instance.GetByQuestAreaMstId(questStageMstModel.QuestAreaMstId);
            var aliceQuestMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId(aliceQuestAreaMstModel.QuestMapMstId);

            // The constructor values are followed by assignments that set stage, area, character,
            // map group and story index from this scene.
            var initialData = new Alice.Controller.Museum.MuseumMainStoryController.InitialData(0, 0, 0, QuestMapGroupType.Impulse, 0);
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

        /// <summary>
        /// Loads the scene for the gallery entry at museumListIndex: the scenario scene or this
        /// poem scene, by the entry's type.
        /// </summary>
        private void MuseumTransition()
        {
            // Example: position 1 reads questScenarioMstIdList[0]; the first matching scenario
            // record decides which scene loads.
            var aliceQuestScenarioMaster = AriesSingleton<AliceQuestScenarioMstModelRepository>.Instance.GetByQuestScenarioMstId(questScenarioMstIdList[this.museumListIndex - 1]).FirstOrDefault();

            // Types other than these three load no scene, but the position has already changed.
            switch (aliceQuestScenarioMaster.ScenarioType)
            {
                case QuestScenarioType.CharacterMatch:
                case QuestScenarioType.Scenario:
                    // The scenario scene gets the same list, character and position with deck 1,
                    // so its gallery buttons carry on from this entry.
                    var preData = new ScenarioController.InitialPreData(
                        storyIndex: aliceQuestScenarioMaster.MatchQuestStoryIndex,
                        questStageMstId: aliceQuestScenarioMaster.QuestStageMstId,
                        deckDataId: 1,
                        isMuseum: true,
                        questScenarioMstIdList: this.questScenarioMstIdList,
                        characterUniqueId: this.characterUniqueId,
                        museumListIndex: this.museumListIndex);
                    BaseController.Instance.OnTransitionSceneStart<ScenarioController>(AppDefine.SceneType.Scenario.ToString(), preData,
                        callback: null, time: TransitionTime
                    );
                    break;

                case QuestScenarioType.Poem:
                    // A poem entry reloads this scene with fresh data instead of replaying in
                    // place.
                    var initialData = new InitialPreData(
                        storyIndex: aliceQuestScenarioMaster.MatchQuestStoryIndex,
                        questStageMstId: aliceQuestScenarioMaster.QuestStageMstId,
                        deckDataId: 1,
                        isMuseum: true,
                        questScenarioMstIdList: this.questScenarioMstIdList,
                        characterUniqueId: this.characterUniqueId,
                        museumListIndex: this.museumListIndex);
                    BaseController.Instance.OnTransitionSceneStart<PoemController>(AppDefine.SceneType.Poem.ToString(), initialData,
                        callback: null, time: TransitionTime
                    );
                    break;
            }
        }
    }
}
