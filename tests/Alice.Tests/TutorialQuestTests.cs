/*
 * Plays the whole tutorial quest, from the end of the tutorial scenario to the tutorial result.
 * The state left by login and by the resource download is rebuilt: plain bundle files with a local
 * hash list, plus master rows. When the QuestTutorialController scene loads, a sceneLoaded hook
 * fills in its Arbor state graph and serialized parts. The test then taps through sixteen guides,
 * card uses and hit events while Run records each new Arbor state in passed. The final asserts
 * compare the guide numbers, the state sequence and the single request sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alice.Controller.QuestOutBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.QuestBattle;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.QuestBattle;
using AG.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    /// <summary>
    /// The instance field passed carries state across the helpers of one test.
    /// </summary>
    public class TutorialQuestTests
    {
        /// <summary>The QuestTutorialController scene's Arbor graph: start, wave start, play, guide, wave move, end, next scene.</summary>
        static readonly (string, Type, string)[] Graph =
        {
            ("Start", typeof(QuestTutorialStart), "onFinish=WaveStart"),
            ("WaveStart", typeof(QuestTutorialWaveStart), "onFinish=Play"),
            ("Play", typeof(QuestTutorialPlay), "onFinish=End onShowGuide=Guide onNextWave=WaveMove"),
            ("Guide", typeof(QuestTutorialGuide), "onToPlay=Play"),
            ("WaveMove", typeof(QuestTutorialWaveMove), "onFinish=WaveStart"),
            ("End", typeof(QuestTutorialEnd), "onFinish=NextScene"),
            ("NextScene", typeof(QuestTutorialTransitionNextScene), ""),
        };

        /// <summary>
        /// Reads a private field through QuestBattleTests.Get and casts it; a field of another type
        /// throws InvalidCastException.
        /// </summary>
        static T Get<T>(object target, string field) => (T)QuestBattleTests.Get(target, field);

        /// <summary>
        /// Makes n new GameObjects named position0 upward, parents each to the scene object, and
        /// returns their transforms in order.
        /// </summary>
        static Transform[] At(Component scene, int n) => Enumerable.Range(0, n).Select(i => { var t = new GameObject("position" + i).transform; t.SetParent(scene.transform); return t; }).ToArray();

        /// <summary>
        /// What the scene holds: the state graph and its links, the stand positions (five allies, three
        /// waves of enemies), the deck slots, the six pointers, the arrays of the effect and UI
        /// resources and of the card, status and buff prefabs, the avatar's animator controllers and
        /// spine files, the directions, and the inspector's five deck cards and one art card.
        /// </summary>
        static void SceneParts(QuestTutorialController controller)
        {
            // The graph is built first so its behaviours exist to be wired in the loop below.
            var fsm = QuestBattleTests.AddStateGraph(controller.gameObject, Graph);
            var directions = Get<QuestBattleDirectionContainerView>(controller, "directionContainerView");
            // Every behaviour gets the controller; only WaveStart and End also get the direction
            // view, and only WaveMove gets the background sprite view.
            foreach (var behaviour in fsm.states.SelectMany(s => s.behaviours))
            {
                Game.Set(behaviour, "controller", controller);
                if (behaviour is QuestTutorialWaveStart || behaviour is QuestTutorialEnd) Game.Set(behaviour, "directionContainerView", directions);
                if (behaviour is QuestTutorialWaveMove) Game.Set(behaviour, "backgroundGroup", Get<GameObject>(controller, "backgroundContainer").GetComponent<BattleBackgroundSpriteView>());
            }
            QuestBattleTests.Directions(directions);
            // Five ally stand positions and five deck-card positions.
            Game.Set(controller, "playerPositionMap", At(controller, 5));
            Game.Set(controller, "deckCardPosition", At(controller, 5));
            Game.Set(controller, "pointUpMark", At(controller, 6).Select(t => t.gameObject).ToArray());
            var resources = Get<BattleResourceManager>(controller, "battleResourceManager");
            // Three waves, each with three enemy positions.
            resources.enemyCharacterPositionMap = Enumerable.Range(0, 3).Select(_ => new PositionArray { positions = At(controller, 3) }).ToArray();
            QuestBattleTests.Parts(resources, 5);
            var ui = Get<QuestBattleUiResourceManager>(controller, "uiResourceManager");
            QuestBattleTests.Parts(ui, 5);
            QuestBattleTests.Parts(ui.buffAndDebuff.GetComponent<BattleBuffView>(), 3);
            QuestBattleTests.Parts(Get<GameObject>(controller, "deckCardPrefab").GetComponent<QuestTutorialSkillCardButtonView>(), 3);
            foreach (var prefab in new[] { "characterStatusSprites", "enemyStatusSpritesNormal", "enemyStatusSpritesBoss" })
            {
                var status = Get<GameObject>(controller, prefab).GetComponent<QuestCharacterStatusUiView>();
                QuestBattleTests.Parts(status, 3);
                // Its four buff icons (attack, defence, magic attack, magic defence).
                Game.Set(status, "iconList", Enumerable.Range(0, 4).Select(i => Resources.Load<GameObject>("icon" + i).GetComponent<StatusBuffUiIconSetup>()).ToList());
            }
            var avatar = Get<GameObject>(controller, "characterSpine").GetComponent<SpineAvatar>();
            foreach (int i in new[] { 1, 2, 3 })
            {
                // Each of the three avatar slots gets eight animator controllers and a pair of
                // text assets, the second holding an empty JSON object.
                Game.Set(avatar, "characterAnimatorList" + i, Enumerable.Range(0, 8).Select(_ => new AnimatorOverrideController()).ToArray());
                Game.Set(avatar, "atlasAssetskeletonAsset" + i, new[] { new TextAsset(""), new TextAsset("{}") });
            }
            // The five deck cards and one art card; master rows are registered for exactly these
            // ids in the test.
            controller.cardMstId = new[] { 44, 330, 104, 1, 349 };
            controller.artCardMstId = new[] { 500 };
        }

        /// <summary>
        /// Asset bundles as the tutorial's resource download leaves them: each file and the local hash
        /// list. An enemy bundle's spine prefab holds its skeleton data.
        /// </summary>
        static void Bundles(params string[] names)
        {
            var list = new HashList();
            foreach (var name in names)
            {
                string path = AG.LoadABOperation.GetLocalPath(name);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Each file holds only the text UnityFS and its name, and its MD5 is listed under
                // its hash-list name, so the hash list agrees with the file on disk.
                File.WriteAllText(path, "UnityFS " + name);
                list.Add(new HashFile(AG.LoadABOperation.GetNameInHashList(name), "", AG.AGUtil.GetFileMD5(path), 0));
                // Only enemyspine bundles are loaded back; names outside that prefix are just
                // written and listed.
                if (!name.StartsWith("enemyspine/")) continue;
                var bundle = UnityEngine.AssetBundle.LoadFromMemory(File.ReadAllBytes(path));
                // enemyspine/ is eleven characters, so for enemyspine/06/02 the prefab looked up
                // is EnemySpine0602.
                QuestBattleTests.SkeletonData(bundle.LoadAsset<GameObject>("EnemySpine" + name.Substring(11).Replace("/", "")));
                // Unload(false) releases the bundle but keeps the prefab already loaded from it.
                bundle.Unload(false);
            }
            Directory.CreateDirectory(AG.Protocol.AGABResList.GetSaveDir());
            // The hash list is written once, after every file has been added.
            File.WriteAllText(AG.Protocol.AGABResList.GetSavePath(), list.ToJson());
        }

        /// <summary>
        /// Arbor state names in the order they were entered, with repeats collapsed.
        /// </summary>
        readonly List<string> passed = new List<string>();

        /// <summary>
        /// Steps one frame at a time up to frames times (3000 by default), stopping early once done
        /// is true, and returns done's final value; with a condition that is always false it runs
        /// exactly that many frames.
        /// </summary>
        bool Run(Func<bool> done, int frames = 3000)
        {
            for (int i = 0; i < frames && !done(); i++)
            {
                StandInPlayer.RunFrames(1);
                var state = Game.Find<Arbor.ArborFSM>()?.currentState?.name;
                // A state is added only when it differs from the last one recorded, so Play, Play,
                // Guide is kept as Play Guide.
                if (state != null && (passed.Count == 0 || passed[^1] != state)) passed.Add(state);
            }
            return done();
        }

        [Fact]
        public void TutorialQuestRunsFromTheTutorialScenariosEndThroughItsGuidesAndWavesToTheTutorialResult()
        {
            // What the login and the tutorial's resource download leave behind.
            Game.Boot("Login", "tutorial-quest");
            // Waits for the net config before laying down bundles and masters, so they are in
            // place before the quest menu boots.
            Assert.True(Game.RunUntil(() => NetHelper.Instance != null && NetHelper.Instance.LoadedNetConfig));
            Bundles("quest_background_texture/forest", "character/chara", "enemyspine/01/01", "enemyspine/06/02");
            // User 1 plays character 2, which the result request must report as characterMstId 2.
            Game.Master(new Alice.Data.User.UserDataRecord { userId = 1, name = "Alice", gvgCharacterMstId = 2 });
            Game.Master(new Alice.Data.Tutorial.UserMiniTutorialDataRecord());
            string part = "{\"background\":{\"color\":{\"r\":0,\"g\":0,\"b\":0},\"position\":[]},\"monologue\":{\"paragraphs\":[{\"lines\":[{\"line\":\"Once\",\"words\":[{\"word\":\"Once\"}]}]}]}}";
            Game.Master(new Alice.Data.Mst.AliceQuestStoryMstRecord { questStoryMstId = 1, storyIndex = 1, storyNo = 1, storyText = part });
            Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 101, questAreaMstId = 1, name = "First", backgroundImageResourceName = "forest" });
            // The player's character and the four that join in the last wave.
            foreach (var (id, name) in new[] { (2, "Snow White"), (3, "Red Hood"), (4, "Cinderella"), (6, "Briar Rose"), (7, "Gretel") })
                Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = id, name = name, assetBundleName = "character/chara", resourceName = "chara_" + id, isAvailable = true });
            // Each deck card points to a quest skill numbered 900 plus the card id; for example,
            // card 44 uses skill 944, which costs 10 SP.
            foreach (var card in new[] { 44, 330, 104, 1, 349 })
            {
                Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = card, name = "Card" + card, questSkillMstId = 900 + card, weaponType = 1, rarity = 3 });
                Game.Master(new Alice.Data.Mst.SkillMstRecord { skillMstId = 900 + card, name = "Skill" + card, sp = 10, rangeType = 1, roleType = 1 });
            }
            // Card 500 carries art 50, which costs 50 SP.
            Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 500, name = "Nightmare", questArtMstId = 50 });
            Game.Master(new Alice.Data.Mst.ArtMstRecord { artMstId = 50, name = "Jabberwock", sp = 50, kind = 6, kindDetail = 2, attribute = 1 });

            // The stand-by's tutorial start opens the stage's story as the tutorial's.
            Game.Boot("QuestMenu", "tutorial-quest");
            // Ten frames let the Common scene come up so BaseController.Instance is there.
            StandInPlayer.RunFrames(10);
            // Opens the scenario for story index 1 and stage 101 with isTutorial set, the path the
            // test expects to lead into the tutorial quest.
            Alice.Controller.Common.BaseController.Instance.OnTransitionSceneStart<ScenarioController>("Scenario", new ScenarioController.InitialPreData(1, 101, 5, isTutorial: true));
            Assert.True(Game.RunUntil(() => Game.Find<ScenarioController>() != null));
            StandInPlayer.RunFrames(60);
            // The hook is registered before the story ends, so the scene parts are filled in the
            // load event of the tutorial scene.
            SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "QuestTutorialController") SceneParts(Game.Find<QuestTutorialController>()); };
            // Requests sent before this count are left out of the final check, which expects
            // exactly one more.
            int before = Game.Requests().Length;

            // The story ends.
            Game.Find<ScenarioController>().OnNextScene();

            Assert.True(Game.RunUntil(() => Game.Find<QuestTutorialController>() != null));
            var quest = Game.Find<QuestTutorialController>();
            var deck = Get<Transform>(quest, "deckCardGroup");
            var guides = new List<int>();
            // The guide's talk, tapped through line by line.
            void Talk()
            {
                // Waits until a guide is up and Guide is the last state recorded; on failure the
                // message lists the states passed and the guide number.
                Assert.True(Run(() => quest.guideCheck && passed[^1] == "Guide"), string.Join(" ", passed) + " at guide " + quest.tutorialGuideNumber);
                guides.Add(quest.tutorialGuideNumber);
                // Taps the guide on, waiting 35 frames after each tap, until guideCheck clears.
                while (quest.guideCheck) { quest.TutorialGuideNext(); Run(() => false, 35); }
            }
            // A tap on the first deck card that is ready.
            void UseCard()
            {
                QuestTutorialSkillCardButtonView card = null;
                // While in Play, takes the first card under the deck group that is interactable
                // and has no cool time; the assignment inside the condition keeps the card found.
                Assert.True(Run(() => passed[^1] == "Play" && (card = UnityEngine.Object.FindObjectsOfType<QuestTutorialSkillCardButtonView>().FirstOrDefault(c => c.transform.parent == deck && c.button.interactable && c.CoolTime == 0)) != null));
                card.UseCard();
            }
            // The hit event of the attack motion of the unit in the slot.
            void Hit(string slot)
            {
                SpineMecanimEvents events = null;
                // Takes the Spine events whose grandparent is the slot and whose action view's
                // animator has Action set, meaning that unit is mid-attack; Hit then fires the hit
                // event by hand.
                Assert.True(Run(() => (events = UnityEngine.Object.FindObjectsOfType<SpineMecanimEvents>().FirstOrDefault(e => e.transform.parent?.parent?.name == slot && e.transform.parent.parent.GetComponent<QuestCharacterActionView>().animator.GetBool("Action"))) != null), slot);
                events.Hit();
            }

            Talk();                                   // 1: the deck opens
            UseCard();
            Talk();                                   // 2: the chosen skill plays
            Hit("Own2");
            Talk(); Talk();                           // 3: the wave is won; 4: wave 2, the SP gauge
            UseCard();
            Hit("Own2");
            Talk(); Talk(); Talk();                   // 5: wave 2 won; 6: wave 3, a supporter joins; 7
            UseCard();
            Hit("Own2");
            Talk();                                   // 8: the dragon appears; the supporter attacks
            Hit("Own3");
            Talk();                                   // 9: the dragon attacks the supporter
            Hit("Enemy3");
            Talk();                                   // 10: the dragon attacks the player
            Hit("Enemy3");
            Talk(); Talk(); Talk();                   // 11: three allies join; 12: buffs; 13
            UseCard();
            Hit("Own2");
            Talk();                                   // 14: the art tab
            // The art tab is opened as guide 14 asks, before guide 15 can show.
            quest.OnTapControllButton(true);
            Talk();                                   // 15: the art button
            // Clicks the art confirm button held under pointMark6Button.
            Get<GameObject>(quest, "pointMark6Button").GetComponent<QuestTutorialShowConfirmArtButton>().OnPointerClick(null);
            Talk();                                   // 16: the counterattack
            // Before the last card is used, the text 3/3 must be on screen.
            Assert.Contains("3/3", Game.Texts());
            UseCard();
            Hit("Own2");

            // The last hit ends the battle; the tutorial result request marks the end of the run.
            Assert.True(Run(() => Game.Request("api/quest/get_tutorial_result") != null), string.Join(" ", passed));
            Assert.NotNull(Game.Find<QuestResultController>());
            // Guides 1 to 16 each appeared once, in order.
            Assert.Equal(Enumerable.Range(1, 16), guides);
            // Wave one holds three Play Guide pairs for guides 1 to 3, wave two holds two for
            // guides 4 and 5, and wave three holds eleven for guides 6 to 16, making 16 in all.
            Assert.Equal("Start WaveStart Play Guide Play Guide Play Guide Play WaveMove WaveStart Play Guide Play Guide Play WaveMove WaveStart"
                + string.Concat(Enumerable.Repeat(" Play Guide", 11)) + " Play End NextScene", string.Join(" ", passed));
            // Only get_tutorial_result is sent after the story ends.
            Assert.Equal(new[] { "api/quest/get_tutorial_result" }, Game.Requests().Skip(before));
            // The result request must name stage 101 and the player's character 2.
            Assert.Contains("\"questStageMstId\":101", Game.Request("api/quest/get_tutorial_result").Body);
            Assert.Contains("\"characterMstId\":2", Game.Request("api/quest/get_tutorial_result").Body);
        }
    }
}
