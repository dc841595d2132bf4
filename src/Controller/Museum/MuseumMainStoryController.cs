/*
 * Runs the museum screen that lists main-story scenarios for one quest map group, by character and
 * by area (chapter). Start waits for the server's list of cleared stage ids and filters the stage
 * master with it. It then builds the chapter list for the selected character, and the same
 * cleared-stage query feeds every later rebuild. Opening a chapter fills it with playable buttons
 * for cleared scenarios and greyed-out labels for the rest. Tapping a button passes the Scenario
 * or Poem scene a flat, ordered id list of all cleared scenarios and a 1-based position in it, and
 * character switches and chapter toggles run under masked fade or slide animations.
 */
using Aries.Common;
using Aries.Http;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Manager.Bgm;
using Alice.Model.Museum;
using Alice.Model.QuestOutBattle;
using Alice.Model.Common;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.Common.Footer;
using Alice.View.Common.Header;
using Alice.View.Museum;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using RenvaNix.Core.Common;
using Alice.Controller.QuestOutBattle;

namespace Alice.Controller.Museum
{
    /// <summary>
    /// Screen controller that also receives the museum main-story view events (character taps,
    /// chapter taps, scenario taps). Fields set in Initialize are read in Start, so Initialize must
    /// run before Start.
    /// </summary>
    public class MuseumMainStoryController : BaseController, EventHandler.Museum.IMuseumMainStoryEventHander
    {
        /// <summary>
        /// Entry parameters for this screen. A zero id means "none": a zero character makes Start
        /// fall back to the map group's default character and leaves the previous-selection state
        /// unset.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public int questStageMstId;
            public int questAreaMstId;
            public int characterUniqueId;
            public QuestMapGroupType questMapGroupType;
            public int storyIndex;

            public InitialData(
                int questStageMstId = 0,
                int questAreaMstId = 0,
                int characterUniqueId = 0,
                QuestMapGroupType questMapGroupType = QuestMapGroupType.Impulse,
                int storyIndex = 0)
            {
                this.questStageMstId = questStageMstId;
                this.questAreaMstId = questAreaMstId;
                this.characterUniqueId = characterUniqueId;
                this.questMapGroupType = questMapGroupType;
                this.storyIndex = storyIndex;
            }
        }

        /// <summary>
        /// Tween and wait lengths in seconds. Fast (0.3) is used for chapter fades and scene
        /// transitions, Normal (0.5) for the chapter-list slide, and Slow (0.8) for fades during a
        /// character switch.
        /// </summary>
        const float museumDurationFast = 0.3f;
        const float museumDurationNormal = 0.5f;
        const float museumDurationSlow = 0.8f;

        /// <summary>
        /// Character shown first for the Impulse, Hatred and Real map groups when no character was
        /// passed in; the default branch of Start uses the Impulse value.
        /// </summary>
        const int impulseCharacterUniqueId = 1;
        const int hatredCharacterUniqueId = 9;
        const int realCharacterUniqueId = 14;

        [SerializeField] MuseumPageSubjectView museumPageSubjectView;
        [SerializeField] MuseumMainStoryListView museumMainStoryListView;
        [SerializeField] MuseumCharacterListScrollView impulseCharacterListScrollView;
        [SerializeField] MuseumCharacterListScrollView hatredCharacterListScrollView;
        [SerializeField] MuseumCharacterListScrollView realCharacterListScrollView;

        [SerializeField] Image museumMainStoryListTitleParts;
        [SerializeField] CanvasGroup museumMainStoryListViewCanvasGroup;
        [SerializeField] Transform museumMainStoryChapterListTransform;

        /// <summary>
        /// Master data loaded once in Start and queried by every list build, so list builds must
        /// not run before Start has loaded them.
        /// </summary>
        IEnumerable<AliceQuestScenarioMstModel> aliceQuestScenarioMstModel;
        IEnumerable<Alice.Model.Character.CharacterMstModel> characterMstModel;
        IEnumerable<QuestStageMstModel> questStageMstModel;
        QuestMapGroupType questMapGroupType = QuestMapGroupType.Impulse;

        int questAreaMstId;
        /// <summary>
        /// Set from the map master in Start; the value 1 only holds until that lookup runs.
        /// </summary>
        int questMapMstId = 1;
        int questStageMstId;
        bool isScenarioButtonFocus;
        int selectedCharacterUniqueId;
        /// <summary>
        /// Character passed in on entry (0 if none). A scenario button is focused only while the
        /// shown character still equals this one, so the highlight disappears after switching
        /// characters.
        /// </summary>
        int previousSelectedCharacterUniqueId;
        int storyIndex;
        /// <summary>
        /// True while a chapter's scenario buttons are expanded. SetMuseumMainStoryListView flips
        /// it, and back navigation uses it to collapse the chapter instead of leaving the screen.
        /// </summary>
        bool isChapterButtonOpen;

        /// <summary>
        /// Flat playlist of cleared scenario ids, area after area in chapter order, built by
        /// AddMuseumList. The warehouse index computed in OnMuseumMainStoryScenarioButton is a
        /// 1-based position in this list, so both must use the same per-area grouping and ordering.
        /// </summary>
        List<int> questScenarioMstIdList = new List<int>();
        /// <summary>
        /// Lazy LINQ query over the stage master, filtered by the server's cleared stage ids. It is
        /// re-evaluated each time it is enumerated, never materialised.
        /// </summary>
        IEnumerable<QuestStageMstModel> clearedQuestStageMstModel;
        /// <summary>
        /// One of the three serialized scroll views, picked by map group in Start; the other two
        /// stay as they were.
        /// </summary>
        MuseumCharacterListScrollView museumCharacterListScrollView;

        /// <summary>
        /// Automatic transition is off; Start calls StartTransitionInAnimation itself after the
        /// server data has arrived and the list is built.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }

        public override void Initialize(BaseInitialData data)
        {
            // Any other initial-data type is ignored, leaving all fields at their defaults
            // (Impulse group, no character, no area).
            var i = data as InitialData;
            if (i == null)
            {
                return;
            }

            questStageMstId = i.questStageMstId;
            questAreaMstId = i.questAreaMstId;
            selectedCharacterUniqueId = i.characterUniqueId;
            questMapGroupType = i.questMapGroupType;
            storyIndex = i.storyIndex;
        }

        IEnumerator Start()
        {
            // The transition mask stays up while the server request below is pending.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // BGM再生
            BgmManager.PlayCommon();

            // Records the character only when one was actually passed in, so entering from
            // elsewhere with 0 leaves previous-selection focus disabled.
            if (selectedCharacterUniqueId != 0)
            {
                previousSelectedCharacterUniqueId = selectedCharacterUniqueId;
            }

            // The Normal map of this group at Normal level supplies both the page title and the
            // map id used by every area and scenario query.
            var aliceQuestMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByMapTypeAndGroupAndLevel(QuestMapType.Normal, questMapGroupType, QuestLevelType.Normal);
            museumPageSubjectView.SetUI(aliceQuestMapMstModel.Name);
            questMapMstId = aliceQuestMapMstModel.QuestMapMstId;
            // Each group sets where Back leads, the default character when none was given, and
            // which character scroll view is used.
            switch (questMapGroupType)
            {
                case QuestMapGroupType.Impulse:
                    ViewBackType = BackType.QuestCollapse;

                    // 初期表示はインパルスキャラにする
                    if (selectedCharacterUniqueId == 0)
                    {
                        selectedCharacterUniqueId = impulseCharacterUniqueId;
                    }
                    museumCharacterListScrollView = impulseCharacterListScrollView;
                    break;
                case QuestMapGroupType.Hatred:
                    ViewBackType = BackType.QuestHatred;

                    // 初期表示はヘイトフルキャラにする
                    if (selectedCharacterUniqueId == 0)
                    {
                        selectedCharacterUniqueId = hatredCharacterUniqueId;
                    }
                    museumCharacterListScrollView = hatredCharacterListScrollView;
                    break;
                case QuestMapGroupType.Real:
                    ViewBackType = BackType.QuestReal;

                    // 初期表示はリアルキャラにする
                    if (selectedCharacterUniqueId == 0)
                    {
                        selectedCharacterUniqueId = realCharacterUniqueId;
                    }
                    museumCharacterListScrollView = realCharacterListScrollView;
                    break;
                default:
                    ViewBackType = BackType.QuestCollapse;

                    // 初期表示はインパルスキャラにする
                    if (selectedCharacterUniqueId == 0)
                    {
                        selectedCharacterUniqueId = impulseCharacterUniqueId;
                    }
                    museumCharacterListScrollView = impulseCharacterListScrollView;
                    break;
            }
            museumCharacterListScrollView.gameObject.SetActive(true);

            var museumMainStoryModel = default(MuseumMainStoryModel);

            // The request reports through a callback, so the coroutine polls a flag that only the
            // success callback sets.
            var isGetInfo = false;
            AriesSingleton<MuseumMainStoryModelRepository>.Instance.GetMuseumMainStoryModel(questMapMstId, (data) =>
                {
                    isGetInfo = true;
                    museumMainStoryModel = data;
                }, OnShowErrorPopup);
            yield return new WaitUntil(() => isGetInfo);

            aliceQuestScenarioMstModel = GetAliceQuestScenarioMstModel();
            questStageMstModel = GetQuestStageMstModel();
            // Copied to an array so the lazy cleared-stage query below has a fixed id set to test
            // against on every enumeration.
            var questStageMstIds = museumMainStoryModel.questStageMstIds.ToArray();
            clearedQuestStageMstModel =
                questStageMstModel.Where(model => questStageMstIds.Contains(model.QuestStageMstId));

            var characterMapAliceQuestAreaGroupMstModel =
                AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetByCharacterUniqueIdAndQuestMapMstId(
                    selectedCharacterUniqueId, questMapMstId);
            // Distinct area ids for this character on this map, in repository order; this order is
            // the chapter order used everywhere below.
            var allQuestAreaMstIds = characterMapAliceQuestAreaGroupMstModel.Select(v => v.QuestAreaMstId).Distinct().ToArray();
            var clearedQuestAreaMstIds = GetClearQuestAreaMstIds(allQuestAreaMstIds);
            museumMainStoryListView.SetMuseumMainStoryListView(allQuestAreaMstIds, clearedQuestAreaMstIds, selectedCharacterUniqueId);

            // Reopens the chapter the player came back from, but only when a character was passed
            // in; otherwise the list simply fades in.
            var museumMainStoryListParts = museumMainStoryListView.GetPreviousSelectedMuseumMainStoryListParts(questAreaMstId);
            if (museumMainStoryListParts != null && previousSelectedCharacterUniqueId != 0)
            {
                StartCoroutine(SetMuseumMainStoryListView(questAreaMstId, museumMainStoryListParts));
            }
            else
            {
                museumMainStoryListViewCanvasGroup.DOFade(1.0f, museumDurationFast);
                museumMainStoryListTitleParts.DOFade(1.0f, museumDurationFast);
            }

            // Waiting one frame lets the list layout settle before the transition-in animation
            // starts.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();

            museumCharacterListScrollView.SetUI(selectedCharacterUniqueId);

            //クリアしてるエリアだけ図鑑に追加
            clearedQuestAreaMstIds = allQuestAreaMstIds.Where(v => clearedQuestAreaMstIds.Contains(v)).ToArray();
            foreach (var item in clearedQuestAreaMstIds)
            {
                AddMuseumList(item);
            }
        }

        /// <summary>
        /// Switches the shown character under a scene mask. The sequence slides the chapter list to
        /// world x 100 while fading out (Joins make the step last 0.8 s, the longest tween). It
        /// then snaps local y to 0, rebuilds via OnCharacterButtonCallback while invisible, slides
        /// and fades back, and finally hides the mask.
        /// </summary>
        public void OnCharacterButton(int selectedCharacterUniqueId, GameObject selectedCharacterButtonObj)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            // The playlist belongs to one character, so it is emptied before the callback refills
            // it for the new one.
            questScenarioMstIdList.Clear();

            this.selectedCharacterUniqueId = selectedCharacterUniqueId;
            museumCharacterListScrollView.SetUI(selectedCharacterUniqueId);

            var seq = DOTween.Sequence();
            seq.Append(museumMainStoryChapterListTransform.DOMoveX(100, museumDurationNormal))
                .Join(museumMainStoryListViewCanvasGroup.DOFade(0, museumDurationSlow))
                .Join(museumMainStoryListTitleParts.DOFade(0, museumDurationSlow))
                .Append(museumMainStoryChapterListTransform.DOLocalMoveY(0, 0))
                .AppendCallback(() =>
                {
                    OnCharacterButtonCallback(selectedCharacterUniqueId, selectedCharacterButtonObj);
                })
                .Append(museumMainStoryChapterListTransform.DOMoveX(0, museumDurationNormal))
                .Join(museumMainStoryListViewCanvasGroup.DOFade(1.0f, museumDurationSlow))
                .Join(museumMainStoryListTitleParts.DOFade(1.0f, museumDurationSlow))
                .AppendCallback(() =>
                {
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                });
            seq.Play();
        }

        /// <summary>
        /// Rebuilds the chapter list and playlist for the character already stored in the field by
        /// OnCharacterButton. Any expanded chapter is treated as closed and its scenario buttons
        /// are removed.
        /// </summary>
        public void OnCharacterButtonCallback(int selectedCharacterUniqueId, GameObject selectedCharacterButtonObj)
        {
            isChapterButtonOpen = false;
            museumMainStoryListView.SetCloseMuseumMainStoryListView();

            var characterMapAliceQuestAreaGroupMstModel =
                AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetByCharacterUniqueIdAndQuestMapMstId(
                    this.selectedCharacterUniqueId, questMapMstId);
            var allQuestAreaMstIds = characterMapAliceQuestAreaGroupMstModel.Select(v => v.QuestAreaMstId).Distinct().ToArray();
            var clearedQuestAreaMstIds = GetClearQuestAreaMstIds(allQuestAreaMstIds);
            museumMainStoryListView.SetMuseumMainStoryListView(allQuestAreaMstIds, clearedQuestAreaMstIds, selectedCharacterUniqueId);

            museumMainStoryListView.SetDeleteAllMainStoryScenarioButton();

            //クリアしてるエリアだけ図鑑に追加
            clearedQuestAreaMstIds = allQuestAreaMstIds.Where(v => clearedQuestAreaMstIds.Contains(v)).ToArray();
            foreach (var item in clearedQuestAreaMstIds)
            {
                AddMuseumList(item);
            }
        }

        /// <summary>
        /// Computes the tapped scenario's 1-based position in questScenarioMstIdList by adding the
        /// playlist counts of every cleared area before the open one. Example: cleared areas A (3
        /// entries) and B (2 entries), B open, button index 1 gives 3 + 1 + 1 = 5, the fifth id.
        /// Indices at or past the open area's count give 0; this includes the character-match
        /// buttons, which are numbered after the regular ones.
        /// </summary>
        public void OnMuseumMainStoryScenarioButton(int scenarioButtonListIndex, int storyIndex, int questStageMstId, QuestScenarioType questScenarioType)
        {
            var warehouseIndex = 0;

            var characterMapAliceQuestAreaGroupMstModel =
                AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetByCharacterUniqueIdAndQuestMapMstId(
                    selectedCharacterUniqueId, questMapMstId);
            var allQuestAreaMstIds = characterMapAliceQuestAreaGroupMstModel.Select(v => v.QuestAreaMstId).Distinct().ToArray();
            var clearedQuestAreaMstIds = GetClearQuestAreaMstIds(allQuestAreaMstIds);
            clearedQuestAreaMstIds = allQuestAreaMstIds.Where(v => clearedQuestAreaMstIds.Contains(v)).ToArray();

            var scenarioCount = 0;
            foreach (var item in clearedQuestAreaMstIds)
            {
                // Same selection, de-duplication and ordering as AddMuseumList, so these counts
                // match what was appended per area.
                var inCauseClearedQuestAreaQuestStage = clearedQuestStageMstModel.Where(model => model.QuestAreaMstId == item).Select(model => model.QuestStageMstId).ToArray();
                var inCauseClearedQuestAreaQuestScenarioMstModel = aliceQuestScenarioMstModel.Where(model => inCauseClearedQuestAreaQuestStage.Contains(model.QuestStageMstId)).ToList();
                var cls = inCauseClearedQuestAreaQuestScenarioMstModel.GroupBy(s => new { s.QuestStageMstId, s.ViewType })
                                                         .Select(g => g.FirstOrDefault())
                                                         .OrderBy(v => v.QuestStageMstId)
                                                         .ToList();
                inCauseClearedQuestAreaQuestScenarioMstModel = cls;
                scenarioCount = inCauseClearedQuestAreaQuestScenarioMstModel.Count();
                // Stops at the open chapter, leaving scenarioCount as that chapter's count. If the
                // open area is not among the cleared ones, the loop runs to the end and the last
                // area's count is used.
                if (item == this.questAreaMstId)
                {
                    break;
                }
                else
                {
                    warehouseIndex += scenarioCount;
                }
            }
            if (scenarioButtonListIndex < scenarioCount)
            {
                warehouseIndex += scenarioButtonListIndex + 1;
            }
            else
            {
                warehouseIndex = 0;
            }

            // Icon effects and the header and footer are turned off before leaving for the reader
            // scene.
            SetAllIconLightRollActive(false);

            SingletonMonoBehaviour<HeaderCanvas>.Instance.SetActive(false);
            SingletonMonoBehaviour<FooterCanvas>.Instance.SetActive(false);
            // The button carries the type chosen in SetScenarioButtonListScrollView:
            // character-match and plain scenarios open the Scenario scene, poems open the Poem
            // scene, and both get the full playlist with the start position.
            switch (questScenarioType)
            {
                case QuestScenarioType.Scenario:
                    var scenarioInitializeData = new ScenarioController.InitialPreData(
                       storyIndex, questStageMstId, (int)ContentType.Museum,
                       false, (int)ScenarioInitType.Museum, true, this.questScenarioMstIdList, selectedCharacterUniqueId, warehouseIndex);
                    Instance.OnTransitionSceneStart<ScenarioController>(AppDefine.SceneType.Scenario.ToString()
                        , scenarioInitializeData, null, museumDurationFast);
                    break;
                case QuestScenarioType.Poem:
                    var poemInitializeData = new Poem.PoemController.InitialPreData(
                       storyIndex, questStageMstId, (int)ContentType.Museum,
                       true, this.questScenarioMstIdList, selectedCharacterUniqueId, warehouseIndex);
                    Instance.OnTransitionSceneStart<Poem.PoemController>(AppDefine.SceneType.Poem.ToString()
                        , poemInitializeData, null, museumDurationFast);
                    break;
            }
        }

        public void OnMuseumMainStoryListButton(int questAreaMstId, MuseumMainStoryListParts museumMainStoryListParts)
        {
            StartCoroutine(SetMuseumMainStoryListView(questAreaMstId, museumMainStoryListParts));
        }

        /// <summary>
        /// Appends one area's cleared scenarios to the playlist. It takes the scenarios of cleared
        /// stages in the area and keeps the first per (stage, view type) pair. It then sorts them
        /// by stage id; OrderBy is stable, so Pre and Post of one stage keep their relative order.
        /// </summary>
        void AddMuseumList(int questAreaMstId)
        {
            var inCauseClearedQuestAreaQuestStage = clearedQuestStageMstModel.Where(model => model.QuestAreaMstId == questAreaMstId).Select(model => model.QuestStageMstId).ToArray();
            var inCauseClearedQuestAreaQuestScenarioMstModel = aliceQuestScenarioMstModel.Where(model => inCauseClearedQuestAreaQuestStage.Contains(model.QuestStageMstId)).ToList<AliceQuestScenarioMstModel>();
            var cls = inCauseClearedQuestAreaQuestScenarioMstModel.GroupBy(s => new { s.QuestStageMstId, s.ViewType })
                                                     .Select(g => g.FirstOrDefault())
                                                     .OrderBy(v => v.QuestStageMstId)
                                                     .ToList();
            inCauseClearedQuestAreaQuestScenarioMstModel = cls;
            var cnt = inCauseClearedQuestAreaQuestScenarioMstModel.Count();
            for (var i = 0; i < cnt; i++)
            {
                questScenarioMstIdList.Add(inCauseClearedQuestAreaQuestScenarioMstModel[i].QuestScenarioMstId);
            }
        }

        /// <summary>
        /// Returns the input ids that have at least one cleared stage, keeping input order; an
        /// empty input gives an empty array.
        /// </summary>
        int[] GetClearQuestAreaMstIds(int[] allQuestAreaMstIds)
        {
            return allQuestAreaMstIds.Where(questAreaMstId =>
                clearedQuestStageMstModel.Any(v => v.QuestAreaMstId == questAreaMstId)).ToArray();
        }

        /// <summary>
        /// Toggles a chapter under a scene mask. Existing scenario buttons are deleted and the list
        /// fades out for 0.3 s; buttons are rebuilt only when the chapter was closed, so a second
        /// tap collapses it. The view is then laid out around the chapter's parts object and the
        /// list fades back in.
        /// </summary>
        IEnumerator SetMuseumMainStoryListView(int questAreaMstId, MuseumMainStoryListParts museumMainStoryListParts)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            // Stored before any wait so that a scenario tap or Back during the animation uses this
            // area.
            this.questAreaMstId = questAreaMstId;

            museumMainStoryListView.SetDeleteAllMainStoryScenarioButton();

            museumMainStoryListViewCanvasGroup.DOFade(0f, museumDurationFast);
            museumMainStoryListTitleParts.DOFade(0f, museumDurationFast);

            yield return new WaitForSeconds(museumDurationFast);

            if (!isChapterButtonOpen)
            {
                SetScenarioButtonListScrollView(questAreaMstId, museumMainStoryListParts);
                isChapterButtonOpen = true;
            }
            else
            {
                isChapterButtonOpen = false;
            }

            museumMainStoryListView.SetScenarioButtonListScrollView(museumMainStoryListParts.gameObject);

            yield return new WaitForSeconds(museumDurationFast);
            museumMainStoryListViewCanvasGroup.DOFade(1f, museumDurationFast);
            museumMainStoryListTitleParts.DOFade(1f, museumDurationFast);

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
            yield return null;
        }

        /// <summary>
        /// Fills one chapter in four passes: buttons for cleared scenarios, grey labels for locked
        /// ones, buttons for cleared character-match poems, and grey labels for locked
        /// character-match entries. Button indices run on across both button passes. The locked
        /// passes start at the cleared count in the full list, so they assume the cleared entries
        /// are the first items of the full list sorted by stage id.
        /// </summary>
        void SetScenarioButtonListScrollView(int questAreaMstId, MuseumMainStoryListParts museumMainStoryListParts)
        {
            var inCauseClearedQuestAreaQuestStage = clearedQuestStageMstModel.Where(model => model.QuestAreaMstId == questAreaMstId).Select(model => model.QuestStageMstId).ToArray();
            var clearedAliceQuestScenarioMstModel = aliceQuestScenarioMstModel.Where(model => inCauseClearedQuestAreaQuestStage.Contains(model.QuestStageMstId)).ToList<AliceQuestScenarioMstModel>();
            var cls = clearedAliceQuestScenarioMstModel.GroupBy(s => new { s.QuestStageMstId, s.ViewType })
                                                     .Select(g => g.FirstOrDefault())
                                                     .OrderBy(v => v.QuestStageMstId)
                                                     .ToList();
            clearedAliceQuestScenarioMstModel = cls;
            var clearedAliceQuestScenarioMstModelCount = clearedAliceQuestScenarioMstModel.Count();
            var scenarioButtonListIndex = 0;
            for (var i = 0; i < clearedAliceQuestScenarioMstModelCount; i++)
            {
                var questScenarioType = QuestScenarioType.None;
                // Character-match entries open as ordinary scenarios here; they get a second,
                // poem-type button in the third pass. Any other type stays None.
                switch (clearedAliceQuestScenarioMstModel[i].ScenarioType)
                {
                    case QuestScenarioType.Scenario:
                    case QuestScenarioType.CharacterMatch:
                        questScenarioType = QuestScenarioType.Scenario;
                        break;
                    case QuestScenarioType.Poem:
                        questScenarioType = QuestScenarioType.Poem;
                        break;
                }

                var scenarioButtonListText = string.Empty;
                scenarioButtonListText = clearedQuestStageMstModel.Where(v => v.QuestStageMstId == clearedAliceQuestScenarioMstModel[i].QuestStageMstId).FirstOrDefault().Name;
                // Pre gets its marker only when the next entry is the same stage's Post, so a
                // stage with only a Pre entry shows the bare stage name.
                if ((i + 1) < clearedAliceQuestScenarioMstModelCount)
                {
                    if (clearedAliceQuestScenarioMstModel[i].QuestStageMstId == clearedAliceQuestScenarioMstModel[i + 1].QuestStageMstId)
                    {
                        if (clearedAliceQuestScenarioMstModel[i].ViewType == QuestViewType.Pre
                            && clearedAliceQuestScenarioMstModel[i + 1].ViewType == QuestViewType.Post)
                        {
                            scenarioButtonListText += "(前)";
                        }
                    }
                }
                if (clearedAliceQuestScenarioMstModel[i].ViewType == QuestViewType.Post)
                {
                    scenarioButtonListText += "(後)";
                }

                var isFocus = false;
                // Focus marks the scenario the player returned from: same stage, same story index
                // and the character that was passed in on entry.
                if (questStageMstId == clearedAliceQuestScenarioMstModel[i].QuestStageMstId
                    && storyIndex == clearedAliceQuestScenarioMstModel[i].MatchQuestStoryIndex
                    && selectedCharacterUniqueId == previousSelectedCharacterUniqueId)
                {
                    isFocus = true;
                }

                museumMainStoryListParts.SetScenarioButtonList(scenarioButtonListIndex, clearedAliceQuestScenarioMstModel[i].MatchQuestStoryIndex, clearedAliceQuestScenarioMstModel[i].QuestStageMstId, questScenarioType, scenarioButtonListText, isFocus);
                scenarioButtonListIndex++;
            }

            // Same de-duplication and ordering as the cleared list, but over every stage of the
            // area.
            var inCauseAllQuestAreaQuestStage = questStageMstModel.Where(model => model.QuestAreaMstId == questAreaMstId).Select(model => model.QuestStageMstId).ToArray();
            var allAliceQuestScenarioMstModel = aliceQuestScenarioMstModel.Where(model => inCauseAllQuestAreaQuestStage.Contains(model.QuestStageMstId)).ToList<AliceQuestScenarioMstModel>();
            var als = allAliceQuestScenarioMstModel.GroupBy(s => new { s.QuestStageMstId, s.ViewType })
                                                     .Select(g => g.FirstOrDefault())
                                                     .OrderBy(v => v.QuestStageMstId)
                                                     .ToList();
            allAliceQuestScenarioMstModel = als;
            var allAliceQuestScenarioMstModelCount = allAliceQuestScenarioMstModel.Count();

            for (var i = clearedAliceQuestScenarioMstModelCount; i < allAliceQuestScenarioMstModelCount; i++)
            {
                var scenarioButtonListText = string.Empty;
                scenarioButtonListText = questStageMstModel.Where(v => v.QuestStageMstId == allAliceQuestScenarioMstModel[i].QuestStageMstId).FirstOrDefault().Name;
                if ((i + 1) < allAliceQuestScenarioMstModelCount)
                {
                    if (allAliceQuestScenarioMstModel[i].QuestStageMstId == allAliceQuestScenarioMstModel[i + 1].QuestStageMstId)
                    {
                        if (allAliceQuestScenarioMstModel[i].ViewType == QuestViewType.Pre
                            && allAliceQuestScenarioMstModel[i + 1].ViewType == QuestViewType.Post)
                        {
                            scenarioButtonListText += "(前)";
                        }
                    }
                }
                if (allAliceQuestScenarioMstModel[i].ViewType == QuestViewType.Post)
                {
                    scenarioButtonListText += "(後)";
                }

                museumMainStoryListParts.SetGreyOutStageList(scenarioButtonListText);
            }

            //----------
            //一致詩篇追加
            //----------

            var characterMatchClearedAliceQuestScenarioMstModel = clearedAliceQuestScenarioMstModel.Where(v => v.ScenarioType == QuestScenarioType.CharacterMatch).ToList();

            var characterMatchClearedAliceQuestScenarioMstModelCount = characterMatchClearedAliceQuestScenarioMstModel.Count();

            characterMatchClearedAliceQuestScenarioMstModel = characterMatchClearedAliceQuestScenarioMstModel.GroupBy(s => new { s.QuestStageMstId, s.ViewType })
                                         .Select(g => g.FirstOrDefault())
                                         .OrderBy(v => v.QuestStageMstId)
                                         .ToList();
            for (var i = 0; i < characterMatchClearedAliceQuestScenarioMstModelCount; i++)
            {
                var questScenarioType = QuestScenarioType.None;
                questScenarioType = QuestScenarioType.Poem;

                // These buttons get a fixed label prefix, open as poems, and use
                // OtherQuestStoryIndex instead of MatchQuestStoryIndex for both the story index
                // and the focus test.
                var scenarioButtonListText = "不一致詩篇_";
                scenarioButtonListText += clearedQuestStageMstModel.Where(v => v.QuestStageMstId == characterMatchClearedAliceQuestScenarioMstModel[i].QuestStageMstId).FirstOrDefault().Name;
                if ((i + 1) < characterMatchClearedAliceQuestScenarioMstModelCount)
                {
                    if (characterMatchClearedAliceQuestScenarioMstModel[i].QuestStageMstId == characterMatchClearedAliceQuestScenarioMstModel[i + 1].QuestStageMstId)
                    {
                        if (characterMatchClearedAliceQuestScenarioMstModel[i].ViewType == QuestViewType.Pre
                            && characterMatchClearedAliceQuestScenarioMstModel[i + 1].ViewType == QuestViewType.Post)
                        {
                            scenarioButtonListText += "(前)";
                        }
                    }
                }
                if (characterMatchClearedAliceQuestScenarioMstModel[i].ViewType == QuestViewType.Post)
                {
                    scenarioButtonListText += "(後)";
                }

                var isFocus = false;
                if (questStageMstId == characterMatchClearedAliceQuestScenarioMstModel[i].QuestStageMstId
                    && storyIndex == characterMatchClearedAliceQuestScenarioMstModel[i].OtherQuestStoryIndex
                    && selectedCharacterUniqueId == previousSelectedCharacterUniqueId)
                {
                    isFocus = true;
                }

                museumMainStoryListParts.SetScenarioButtonList(scenarioButtonListIndex, characterMatchClearedAliceQuestScenarioMstModel[i].OtherQuestStoryIndex, characterMatchClearedAliceQuestScenarioMstModel[i].QuestStageMstId, questScenarioType, scenarioButtonListText, isFocus);
                scenarioButtonListIndex++;
            }

            // Locked entries past the cleared count that are character-match get a second grey
            // label with the same prefix.
            for (var i = clearedAliceQuestScenarioMstModelCount; i < allAliceQuestScenarioMstModelCount; i++)
            {
                if (allAliceQuestScenarioMstModel[i].ScenarioType == QuestScenarioType.CharacterMatch)
                {
                    var scenarioButtonListText = "不一致詩篇_";
                    scenarioButtonListText += questStageMstModel.Where(v => v.QuestStageMstId == allAliceQuestScenarioMstModel[i].QuestStageMstId).FirstOrDefault().Name;
                    if ((i + 1) < allAliceQuestScenarioMstModelCount)
                    {
                        if (allAliceQuestScenarioMstModel[i].QuestStageMstId == allAliceQuestScenarioMstModel[i + 1].QuestStageMstId)
                        {
                            if (allAliceQuestScenarioMstModel[i].ViewType == QuestViewType.Pre
                                && allAliceQuestScenarioMstModel[i + 1].ViewType == QuestViewType.Post)
                            {
                                scenarioButtonListText += "(前)";
                            }
                        }
                    }
                    if (allAliceQuestScenarioMstModel[i].ViewType == QuestViewType.Post)
                    {
                        scenarioButtonListText += "(後)";
                    }

                    museumMainStoryListParts.SetGreyOutStageList(scenarioButtonListText);
                }
            }
        }

        /// <summary>
        /// Back first collapses an expanded chapter and stays on this screen. If the back target is
        /// the Scenario or Poem scene, it goes to the museum library menu instead of returning to
        /// the reader. Otherwise the base class handles it.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            var backScene = GetBackScene();
            if (isChapterButtonOpen)
            {
                var museumMainStoryListParts = museumMainStoryListView.GetPreviousSelectedMuseumMainStoryListParts(questAreaMstId);
                StartCoroutine(SetMuseumMainStoryListView(questAreaMstId, museumMainStoryListParts));
            }
            else if (backScene == AppDefine.SceneType.Scenario.ToString()
                  || backScene == AppDefine.SceneType.Poem.ToString())
            {
                Instance.OnTransitionSceneStart(AppDefine.SceneType.MuseumLibraryMenu, true);
            }
            else
            {
                base.OnTransitionSceneBackStart(isAdditive);
            }
        }

        /// <summary>
        /// Every outgoing transition switches off the character icon effects first.
        /// </summary>
        public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
        {
            SetAllIconLightRollActive(false);
            base.PreTransitionSequence(sceneName, transitionSequence);
        }

        public void SetAllIconLightRollActive(bool isActive)
        {
            museumCharacterListScrollView.SetAllIconLightRollActive(isActive);
        }

        /// <summary>
        /// Each master getter passes the result to CheckMasterInfo before returning it.
        /// </summary>
        protected IEnumerable<AliceQuestScenarioMstModel> GetAliceQuestScenarioMstModel()
        {
            var result = AriesSingleton<AliceQuestScenarioMstModelRepository>.Instance.GetAll();
            CheckMasterInfo(result);
            return result;
        }

        protected IEnumerable<Alice.Model.Character.CharacterMstModel> GetcharacterMstModel(int selectedCharacterUniqueId)
        {
            var result = AriesSingleton<Alice.Model.Character.CharacterMstModelRepository>.Instance.GetListByCharacterUniqueId(selectedCharacterUniqueId);
            CheckMasterInfo(result);
            return result;
        }

        protected IEnumerable<QuestStageMstModel> GetQuestStageMstModel()
        {
            var result = AriesSingleton<QuestStageMstModelRepository>.Instance.GetAll();
            CheckMasterInfo(result);
            return result;
        }

        protected IEnumerable<AliceQuestAreaMstModel> GetAliceQuestAreaMstModel()
        {
            var result = AriesSingleton<AliceQuestAreaMstModelRepository>.Instance.GetAll();
            CheckMasterInfo(result);
            return result;
        }
    }
}
