/*
 * Drives the out-of-battle quest screens end to end. Each test boots the Login scene until the net
 * config is loaded, then registers master rows and stored choices, then boots one quest scene with
 * a named set of server data. Tests run frames until a text, a request or a controller appears,
 * and call the controllers' button handlers directly. They then check the request bodies sent and
 * the values left in the QuestUserStoredDataModelRepository or UserQuestDataModelRepository
 * singletons. Master rows and stored values go in the masters callback, between the two boots, so
 * the quest scene finds them when it starts.
 */
using System.Linq;
using Alice.Controller.QuestOutBattle;
using Alice.View.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using UnityEngine.UI;
using AG.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    /// <summary>
    /// Holds no state of its own; every test reaches the scene through the Game helpers and the
    /// repository singletons.
    /// </summary>
    public class QuestsTests
    {
        /// <summary>
        /// Starts as the player does: the Login scene reads the server lines (netconfig.json), then the
        /// quest scene is loaded on them.
        /// </summary>
        static void BootQuestScene(string scene, string data, System.Action masters = null)
        {
            Game.Boot("Login", data);
            // Waiting for LoadedNetConfig keeps the masters callback and the second boot from
            // running before the server lines are read; if they never load, the assert fails the
            // test here.
            Assert.True(Game.RunUntil(() => NetHelper.Instance != null && NetHelper.Instance.LoadedNetConfig));
            // Scenes that need no extra rows pass no callback, so the call is null-conditional;
            // running it after login and before the quest boot is what puts the rows in place for
            // the scene's start-up.
            masters?.Invoke();
            Game.Boot(scene, data);
        }

        static GameObject Child(Component root, string name)
        {
            // Passing true includes inactive children, which matters because the images checked
            // may be switched off; First throws when no child has the name, failing the test at
            // once.
            return root.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
        }

        [Fact]
        public void QuestMenuShowsTheAttentionAndItsStoryButtonOpensTheAreaMenu()
        {
            BootQuestScene("QuestMenu", "quests");
            var menu = Game.Find<QuestMenuController>();
            var view = Game.Find<QuestMenuView>();

            // The off image of the event button going inactive is the sign that the attention
            // reply has been applied; only after that are the request list and the on image
            // checked.
            Assert.True(Game.RunUntil(() => !Child(view, "eventQuestButtonBackgroundOffImage").activeSelf));
            Assert.Contains("api/quest/get_attention", Game.Requests());
            Assert.True(Child(view, "eventQuestButtonBackgroundOnImage").activeSelf);

            // The Story handler is called directly instead of a click; the area menu counts as
            // open only when its scene is loaded and its controller exists.
            menu.OnSelectMenuButton(QuestSelectMenuButton.Type.Story);
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("QuestAreaMenu").isLoaded && Game.Find<QuestAreaMenuController>() != null));
        }
    
        [Fact]
        public void LibraryListsTheServersMapsAndAMapOpensItsAreaMenuInItsGroup()
        {
            // Map 2 is registered as a level-1 Hatred map, and its name is the text the test waits
            // for.
            BootQuestScene("QuestLibraryMenu", "quest-library", () =>
                Game.Master(new Alice.Data.Mst.AliceQuestMapMstRecord { questMapMstId = 2, mapGroup = (int)QuestMapGroupType.Hatred, mapGroupLv = 1, name = "Hatred map" }));

            // DumpTree is the failure message, so a timeout reports what the scene held.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Hatred map")), StandInPlayer.DumpTree());
            Assert.Contains("api/quest/get_alice_map_list", Game.Requests());

            // Selecting map 2 must store the Hatred group from its master row before the area menu
            // opens, which the last assert reads back.
            Game.Find<QuestLibraryMenuController>().OnClickSelectMapButton(2);
            Assert.True(Game.RunUntil(() => Game.Find<QuestAreaMenuController>() != null));
            Assert.Equal(QuestMapGroupType.Hatred, Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get().QuestMapGroupType);
        }

        [Fact]
        public void LibraryWhoseMapListTheServerRefusesListsTheStoredMaps()
        {
            // With the map-list call refused, the stored MapListRecord for map 2, marked viewable,
            // is the only other source of the list, so the name must come from it.
            BootQuestScene("QuestLibraryMenu", "quest-library-refused", () =>
            {
                Game.Master(new Alice.Data.Mst.AliceQuestMapMstRecord { questMapMstId = 2, mapGroup = (int)QuestMapGroupType.Hatred, mapGroupLv = 1, name = "Hatred map" });
                Game.Master(new Alice.Data.QuestOutBattle.MapListRecord { questMapMstId = 2, isView = true });
            });

            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Hatred map")), StandInPlayer.DumpTree());
            // The request is still expected, showing that the list came from the stored maps after
            // a refusal, not from skipping the call.
            Assert.Contains("api/quest/get_alice_map_list", Game.Requests());
        }

        [Fact]
        public void FriendSelectTakesAtMostFourFriendsAndKeepsThemForTheQuest()
        {
            // Character 101 is the only character master here; the friend names come from the
            // quest-friend-select data.
            BootQuestScene("QuestFriendSelect", "quest-friend-select", () =>
                Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101" }));
            // Both the empty counter 0/4 and a friend name must show before any row is tapped.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("0/4") && Game.Texts().Contains("Eve")), StandInPlayer.DumpTree());

            // The rows of the list, strongest first (the prefab the list clones holds no friend).
            foreach (var parts in Object.FindObjectsOfType<QuestJoinFriendParts>().Where(p => p.QuestFriendModel != null).OrderByDescending(p => p.QuestFriendModel.QuestFriendDataModel.TotalPower).ToList())
                parts.GetComponentInChildren<QuestSelectJoinFriendButton>().OnPointerClick(null);
            // Every listed row is tapped in power order, yet the counter must read 4/4, so the
            // selection stops at four.
            Assert.Contains("4/4", Game.Texts());

            // Deciding writes the chosen friends into the user's own quest data; 11, 12, 13, 14 is
            // expected in that order, the same strongest-first order the rows were tapped in.
            Game.Find<QuestFriendSelectController>().OnClickDecideJoinFriendButton();
            var joined = Aries.Common.AriesSingleton<UserQuestDataModelRepository>.Instance.GetOwnData();
            Assert.Equal(new[] { 11, 12, 13, 14 }, new[] { joined.JoinFriend1, joined.JoinFriend2, joined.JoinFriend3, joined.JoinFriend4 });
        }
    
        [Fact]
        public void EventTopListsTheOpenEventAreasAndOneOpensItsStages()
        {
            // Map 3 is an event map with area 31, and the schedule row for area 31 is what the
            // test relies on to make that area listed as open.
            BootQuestScene("QuestEventTop", "quest-events", () =>
            {
                Game.Master(new Alice.Data.Mst.AliceQuestMapMstRecord { questMapMstId = 3, mapType = (int)QuestMapType.Event, name = "Festival" });
                Game.Master(new Alice.Data.Mst.AliceQuestAreaMstRecord { questAreaMstId = 31, questMapMstId = 3, name = "Festival grounds" });
                Game.Master(new Alice.Data.Mst.QuestScheduleMstRecord { questScheduleMstId = 1, questAreaMstId = 31 });
            });
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Festival grounds")), StandInPlayer.DumpTree());

            // Single demands exactly one event button whose texts include the area name, so a
            // missing or duplicated button fails here; the click passes null as its event data.
            Object.FindObjectsOfType<QuestEventSelectButton>().Single(b => b.GetComponentsInChildren<Text>().Any(t => t.text == "Festival grounds")).OnPointerClick(null);
            Assert.True(Game.RunUntil(() => Game.Find<QuestStageMenuController>() != null));
            var stored = Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
            // Opening the stages leaves the map type Event and area 31 in the stored data for the
            // stage menu.
            Assert.Equal(QuestMapType.Event, stored.QuestMapType);
            Assert.Equal(31, stored.QuestAreaMstId);
        }

        [Fact]
        public void StageMenuShowsTheAreaAndOnlyAnOpenStageGoesToTheStandBy()
        {
            // Area 21 holds stages 211 and 212; the area id is stored inside the callback because
            // the stage menu's request must carry it.
            BootQuestScene("QuestStageMenu", "quest-stages", () =>
            {
                Game.Master(new Alice.Data.Mst.AliceQuestMapMstRecord { questMapMstId = 2, mapType = (int)QuestMapType.Normal, name = "Forest" });
                Game.Master(new Alice.Data.Mst.AliceQuestAreaMstRecord { questAreaMstId = 21, questMapMstId = 2, name = "Forest edge" });
                Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 211, questAreaMstId = 21, name = "Wolves" });
                Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 212, questAreaMstId = 21, name = "Bears" });
                Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetQuestAreaMstId(21);
            });
            var stages = Game.Find<QuestStageMenuController>();
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Forest edge")), StandInPlayer.DumpTree());
            // The stored area is expected in the stage-list request body as questAreaMstId 21.
            Assert.Matches("\"questAreaMstId\":21", Game.Request("api/quest/get_alice_stage_list").Body);

            // Stage 212 marked Disable must not move on: after 30 frames no stand-by controller
            // exists.
            stages.OnClickSelectStageButton(212, QuestStageStatueType.Disable);
            StandInPlayer.RunFrames(30);
            Assert.Null(Game.Find<QuestUnitStandByController>());

            // Stage 211 marked New opens the stand-by, and 211 is stored as the chosen stage.
            stages.OnClickSelectStageButton(211, QuestStageStatueType.New);
            Assert.True(Game.RunUntil(() => Game.Find<QuestUnitStandByController>() != null));
            Assert.Equal(211, Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get().QuestStageMstId);
        }

        [Fact]
        public void StandByAsksForItsStageWithTheStoredArea()
        {
            // Only stored ids are set up; the stand-by is expected to read them when it asks for
            // its stage.
            BootQuestScene("QuestUnitStandBy", "quest-battle", () =>
            {
                var stored = Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance;
                stored.SetQuestAreaMstId(21);
                stored.SetQuestStageMstId(211);
            });
            Assert.True(Game.RunUntil(() => Game.Request("api/quest/get_stage_all_data") != null));
            // Both ids must appear as one exact substring, stage first and area second, so a
            // change in key order or spacing in the body fails this check.
            Assert.Contains("\"questStageMstId\":211,\"questAreaMstId\":21", Game.Request("api/quest/get_stage_all_data").Body);
        }
    
        [Fact]
        public void StandByWeaponBonusListShowsABonusWhoseCardIsNotInTheMasters()
        {
            // Card 301 is the only card master, so the bonus named Fire blade in the
            // quest-weapon-bonus data belongs to a card with no master row.
            BootQuestScene("QuestUnitStandBy", "quest-weapon-bonus", () =>
            {
                Game.Master(new Alice.Data.Mst.AliceQuestAreaMstRecord { questAreaMstId = 21, questMapMstId = 2, name = "Forest edge" });
                Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 211, questAreaMstId = 21, name = "Wolves" });
                Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 11, name = "Knight", resourceName = "chara_11", isAvailable = true });
                Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 301, name = "Sword" });
                var stored = Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance;
                stored.SetQuestAreaMstId(21);
                stored.SetQuestStageMstId(211);
            });
            var standBy = Game.Find<QuestUnitStandByController>();
            // Adds the weapon special effect popup view, named WeaponSpecialEffectListPopup, for
            // the stand-by page to open.
            Game.AddPagePopup<WeaponSpecialEffectPopupView>(standBy, "WeaponSpecialEffectListPopup");
            Assert.True(Game.RunUntil(() => Game.Request("api/quest/get_stage_all_data") != null));
            // Sixty more frames give the stage reply time to fill the deck list before it is read.
            StandInPlayer.RunFrames(60);

            // The bonus button of the deck shown.
            var model = (QuestUnitStandByModel)typeof(QuestUnitStandByController).GetField("questUnitStandByModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(standBy);
            // The model comes from the private questUnitStandByModel field through reflection;
            // pressing the first deck's bonus button must bring up the popup text Fire blade.
            standBy.OnClickWeaponSpecialEffectButton(model.DeckModelList.First());
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Fire blade")), StandInPlayer.DumpTree());
        }

        [Fact]
        public void AreaMenuAsksForTheStoredMapsAreasAndOnlyAnOpenAreaOpensItsStages()
        {
            BootQuestScene("QuestAreaMenu", "quest-areas", () =>
            {
                // Map 1 is the Normal-type Impulse map at Normal level; the two group rows make
                // areas 11 and 12 the first and second area for character order 1.
                Game.Master(new Alice.Data.Mst.AliceQuestMapMstRecord { questMapMstId = 1, mapType = (int)QuestMapType.Normal, mapGroup = (int)QuestMapGroupType.Impulse, mapGroupLv = (int)QuestLevelType.Normal, name = "Impulse" });
                Game.Master(new Alice.Data.Mst.AliceQuestAreaGroupMstRecord { questAreaGroupMstId = 1, questMapMstId = 1, characterOrderNo = 1, questAreaNo = 1, questAreaMstId = 11 });
                Game.Master(new Alice.Data.Mst.AliceQuestAreaGroupMstRecord { questAreaGroupMstId = 2, questMapMstId = 1, characterOrderNo = 1, questAreaNo = 2, questAreaMstId = 12 });
                var stored = Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance;
                // The stored type, group and level are set to the same values as map 1's master
                // row, and the request body is expected to name map 1.
                stored.SetQuestMapType(QuestMapType.Normal);
                stored.SetQuestMapGroupType(QuestMapGroupType.Impulse);
                stored.SetQuestLevelType(QuestLevelType.Normal);
            });
            var areas = Game.Find<QuestAreaMenuController>();
            // Waits only until the request has been sent, then gives the reply 30 frames before
            // its body is checked.
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("api/quest/get_alice_area_map")));
            StandInPlayer.RunFrames(30);
            Assert.Matches("\"questMapMstId\":1", Game.Request("api/quest/get_alice_area_map").Body);

            // Area 12 marked Disable leaves no stage menu behind after 30 frames.
            areas.OnClickSelectAreaButton(12, 1, QuestAreaStatus.Disable);
            StandInPlayer.RunFrames(30);
            Assert.Null(Game.Find<QuestStageMenuController>());

            // Area 11 marked New opens the stage menu and stores 11 as the chosen area.
            areas.OnClickSelectAreaButton(11, 1, QuestAreaStatus.New);
            Assert.True(Game.RunUntil(() => Game.Find<QuestStageMenuController>() != null));
            Assert.Equal(11, Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get().QuestAreaMstId);
        }
    
        [Fact]
        public void PoemSpellsTheStoryLetterByLetterAndThenOpensTheQuestResult()
        {
            // Story index 4 has a single part whose text is Rain.
            BootQuestScene("Poem", "quest-poem", () =>
                Game.Master(new Alice.Data.Mst.AliceQuestStoryMstRecord { questStoryMstId = 1, storyIndex = 4, storyNo = 1, storyText = "Rain" }));
            var poem = Game.Find<Alice.Controller.Poem.PoemController>();
            // Initialize is called by hand; its 4 matches the story index above, and its 77 is
            // later expected as the last result quest data id.
            poem.Initialize(new Alice.Controller.Poem.PoemController.InitialPostData(4, 77, 5));
            // The scene's letter prefab holds a Text.
            Child(poem, "poemTextPrefab").AddComponent<Text>();

            // Each letter of Rain must show as its own text, because the story is spelled out
            // letter by letter.
            Assert.True(Game.RunUntil(() => new[] { "R", "a", "i", "n" }.All(Game.Texts().Contains)), StandInPlayer.DumpTree());

            // The scene skip leaves the poem and opens the quest result, carrying 77 over into the
            // stored data.
            poem.OnSkipSceneButtonClicked();
            Assert.True(Game.RunUntil(() => Game.Find<QuestResultController>() != null));
            Assert.Equal(77, Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get().LastResultQuestDataId);
        }

        [Fact]
        public void PoemSkippedThenTappedClearsTheStoryAndSpellsTheNextOne()
        {
            BootQuestScene("Poem", "quest-poem", () =>
            {
                Game.Master(new Alice.Data.Mst.AliceQuestStoryMstRecord { questStoryMstId = 1, storyIndex = 4, storyNo = 1, storyText = "Rain" });
                // A second part, Snow, follows Rain in the same story index 4.
                Game.Master(new Alice.Data.Mst.AliceQuestStoryMstRecord { questStoryMstId = 2, storyIndex = 4, storyNo = 2, storyText = "Snow" });
            });
            var poem = Game.Find<Alice.Controller.Poem.PoemController>();
            poem.Initialize(new Alice.Controller.Poem.PoemController.InitialPostData(4, 77, 5));
            Child(poem, "poemTextPrefab").AddComponent<Text>();
            // Waiting for R means spelling of the first part has started before the skips.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("R")), StandInPlayer.DumpTree());

            // The test expects the first skip to finish spelling Rain and the second to move on to
            // the next part.
            poem.OnSkipButtonClicked();
            poem.OnSkipButtonClicked();
            // Only S, o and w are checked because n also occurs in Rain; R being gone shows the
            // first part was cleared.
            Assert.True(Game.RunUntil(() => new[] { "S", "o", "w" }.All(Game.Texts().Contains) && !Game.Texts().Contains("R")), StandInPlayer.DumpTree());
        }

        [Fact]
        public void ScenarioPlaysEachPartOfTheStoryInTurnThenOpensTheQuestResult()
        {
            // A minimal scenario part: black background, no positions and one monologue line, with
            // LINE replaced by each part's sentence.
            string part = "{\"background\":{\"color\":{\"r\":0,\"g\":0,\"b\":0},\"position\":[]},\"monologue\":{\"paragraphs\":[{\"lines\":[{\"line\":\"LINE\",\"words\":[{\"word\":\"LINE\"}]}]}]}}";
            BootQuestScene("QuestMenu", "quest-scenario", () =>
            {
                Game.Master(new Alice.Data.Mst.AliceQuestStoryMstRecord { questStoryMstId = 1, storyIndex = 6, storyNo = 1, storyText = part.Replace("LINE", "Night came.") });
                Game.Master(new Alice.Data.Mst.AliceQuestStoryMstRecord { questStoryMstId = 2, storyIndex = 6, storyNo = 2, storyText = part.Replace("LINE", "Day broke.") });
            });
            // The quest's story opens from a screen, with the Common scene already there.
            StandInPlayer.RunFrames(10);
            // Opens the scenario through the common base controller with story index 6 and quest
            // data id 78, the value checked at the end.
            Alice.Controller.Common.BaseController.Instance.OnTransitionSceneStart<ScenarioController>("Scenario", new ScenarioController.InitialPostData(6, 78, 5));
            Assert.True(Game.RunUntil(() => Game.Find<ScenarioController>() != null));
            var scenario = Game.Find<ScenarioController>();
            // Sixty frames let the first part start playing before it is advanced.
            StandInPlayer.RunFrames(60);

            // The first OnNextScene moves from part one to part two, so no result may open yet.
            scenario.OnNextScene();
            StandInPlayer.RunFrames(60);
            Assert.Null(Game.Find<QuestResultController>());

            // The second OnNextScene comes after the last part and must open the result with 78
            // stored.
            scenario.OnNextScene();
            Assert.True(Game.RunUntil(() => Game.Find<QuestResultController>() != null));
            Assert.Equal(78, Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get().LastResultQuestDataId);
        }
    
        /// <summary>The quest result's character, stage, card and rank rows, as the login leaves them.</summary>
        static void ResultMasters()
        {
            // The character, area, stage and card rows match the ids used by the result tests
            // below.
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101", isAvailable = true });
            Game.Master(new Alice.Data.Mst.AliceQuestAreaMstRecord { questAreaMstId = 21, questMapMstId = 2, name = "Forest edge" });
            Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 211, questAreaMstId = 21, name = "Wolves" });
            Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 301, name = "Sword" });
            // Level 12's levelup experience of 1000 is the base of the 250 asserted in the first
            // result test.
            Game.Master(new Alice.Data.Mst.UserLevelupMstRecord { level = 12, levelupExp = 1000 });
            // The login leaves the user's mini tutorials behind.
            Game.Master(new Alice.Data.Tutorial.UserMiniTutorialDataRecord());
        }

        [Fact]
        public void ResultShowsTheQuestsStageAndTheExperienceLeftToTheNextRank()
        {
            BootQuestScene("QuestResult", "quest-result", ResultMasters);
            // The quest data id 77 is expected in the get_result request body as questDataId.
            Game.Find<QuestResultController>().Initialize(new QuestResultController.InitialData(77));

            // The stage label joins the area and stage names with one space, and the wait is given
            // a limit of 1200 frames.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Forest edge Wolves"), 1200), StandInPlayer.DumpTree());
            // The rank's next step: 1000 to level up, 750 reached.
            Assert.Contains("250", Game.Texts());
            Assert.Matches("\"questDataId\":77", Game.Request("api/quest/get_result").Body);
        }
    
        [Fact]
        public void ResultWithFewerMissionsThanRowsHidesTheRowsLeftOver()
        {
            BootQuestScene("QuestResult", "quest-result-missions", () =>
            {
                ResultMasters();
                Game.Master(new Alice.Data.Mst.QuestMissionMstRecord { questMissionMstId = 5, questStageMstId = 211, name = "Win" });
            });
            // The scene holds three mission rows.
            var rows = Enumerable.Range(0, 3).Select(_ => Object.Instantiate(Resources.Load<GameObject>("QuestResultMission"))).ToArray();
            // The three instantiated rows are put into the list's questResultMissionList field, so
            // the test keeps references to check them.
            Game.Set(Game.Find<QuestResultMissionList>(), "questResultMissionList", rows);
            Game.Find<QuestResultController>().Initialize(new QuestResultController.InitialData(77));

            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Forest edge Wolves"), 1200), StandInPlayer.DumpTree());
            StandInPlayer.RunFrames(10);
            // Stage 211 has one mission, Win, so the first row stays active and the other two are
            // hidden.
            Assert.Equal(new[] { true, false, false }, rows.Select(r => r.activeSelf));
        }

        [Fact]
        public void UnitTopAsksForEachJoinTabAndJoinsTheChosenQuestOnItsStandBy()
        {
            BootQuestScene("QuestUnitTop", "quest-unit-top", () =>
            {
                Game.Master(new Alice.Data.Mst.AliceQuestMapMstRecord { questMapMstId = 2, name = "Forest" });
                Game.Master(new Alice.Data.Mst.AliceQuestAreaMstRecord { questAreaMstId = 21, questMapMstId = 2, name = "Forest edge" });
                Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 211, questAreaMstId = 21, name = "Wolves" });
            });
            var top = Game.Find<QuestUnitTopController>();
            // Three get_unit_quest_list requests, one per join tab, must be sent before anything
            // is tapped.
            Assert.True(Game.RunUntil(() => Game.Requests().Count(r => r == "api/quest/get_unit_quest_list") == 3));
            StandInPlayer.RunFrames(30);

            // Quest 91 comes from the quest-unit-top data; the stored stage 211 and area 21 match
            // the stage master row registered above.
            top.OnClickJoinStageSelectButton(91);
            Assert.True(Game.RunUntil(() => Game.Find<QuestUnitStandByController>() != null), StandInPlayer.DumpTree());
            var stored = Aries.Common.AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
            Assert.Equal(211, stored.QuestStageMstId);
            Assert.Equal(21, stored.QuestAreaMstId);
        }
    }
}
