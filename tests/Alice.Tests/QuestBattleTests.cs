using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Alice.Controller.QuestBattle;
using Alice.Controller.QuestBattle.QuestBattleFsm;
using Alice.Controller.QuestOutBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.QuestBattle;
using Alice.View.QuestBattle;
using AG.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    public class QuestBattleTests
    {
        /// <summary>
        /// An Arbor state graph as a scene holds it: each state named (as the FSM looks it up), with
        /// its behaviour, and the behaviour's StateLink fields linked to the states named
        /// ("field=State ..."). The first state is the start state.
        /// </summary>
        public static Arbor.ArborFSM AddStateGraph(GameObject root, params (string state, Type behaviour, string links)[] states)
        {
            var fsm = root.AddComponent<Arbor.ArborFSM>();
            var made = states.Select(s => fsm.CreateState(s.state)).ToArray();
            for (int i = 0; i < states.Length; i++)
            {
                var behaviour = made[i].AddBehaviour(states[i].behaviour);
                foreach (var link in states[i].links.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    Game.Set(behaviour, link.Split('=')[0], new Arbor.StateLink { stateID = fsm.FindState(link.Split('=')[1]).stateID });
            }
            return fsm;
        }

        /// <summary>The QuestBattle scene's graph, its states named as QuestBattleState.</summary>
        static readonly (string, Type, string)[] QuestBattleGraph =
        {
            ("InitialStage", typeof(QuestBattleInitialStageFsm), "onFinish=JoinMeDrama onFinishRestartBeforeWave=StartStageCountDownDrama onFinishRestartInNormalWave=NormalWave onFinishRestartInBossWave=BossWave onFinishStartInBossWave=BossWarningDrama onFinishAlreadyClearedAtJoined=FinishStage"),
            ("JoinMeDrama", typeof(QuestBattleJoinMeDramaFsm), "onFinish=StartStageCountDownDrama onFinishInBossWave=BossWarningDrama"),
            ("StartStageCountDownDrama", typeof(QuestBattleStartStageCountDownDramaFsm), "onFinish=NormalWave"),
            ("NormalWaveStartTextDrama", typeof(QuestBattleNormalWaveStartTextDramaFsm), "onFinish=NormalWave"),
            ("NormalWave", typeof(QuestBattleNormalWaveFsm), "onFinish=WaveWinDrama"),
            ("WaveWinDrama", typeof(QuestBattleWaveWinDramaFsm), "onFinish=WaveTransitionDrama"),
            ("WaveTransitionDrama", typeof(QuestBattleWaveTransitionDramaFsm), "onFinishToNormalWave=NormalWaveStartTextDrama onFinishToBossWave=BossWarningDrama"),
            ("BossWarningDrama", typeof(QuestBattleBossWarningDramaFsm), "onFinish=BossPopDrama"),
            ("BossPopDrama", typeof(QuestBattleBossPopDramaFsm), "onFinish=PreBossMemberDrama"),
            ("PreBossMemberDrama", typeof(QuestBattleMemberShoutDramaFsm), "onFinish=BossWaveStartTextDrama"),
            ("BossWaveStartTextDrama", typeof(QuestBattleBossWaveStartDramaFsm), "onFinish=BossWave"),
            ("BossWave", typeof(QuestBattleBossWaveFsm), "onFinish=StageClearDrama onExecuteBurst=BurstDrama"),
            ("BurstDrama", typeof(QuestBattleBurstDramaFsm), ""),
            ("StageClearDrama", typeof(QuestBattleStageClearDramaFsm), "onFinish=FinishStage"),
            ("GameOverTextDrama", typeof(QuestBattleGameOverTextDramaFsm), "onFinish=RetireStage"),
            ("TimeOverTextDrama", typeof(QuestBattleTimeOverTextDramaFsm), "onFinish=RetireStage"),
            ("RetireStage", typeof(QuestBattleRetireStageFsm), ""),
            ("FinishStage", typeof(QuestBattleFinishStageFsm), ""),
        };

        internal static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Fills each empty array of parts on a view with n blank parts, as the scene's inspector arrays hold them.</summary>
        internal static void Parts(Component view, int n)
        {
            for (var type = view.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var element = field.FieldType.GetElementType();
                    if (element == null || !typeof(UnityEngine.Object).IsAssignableFrom(element) || ((Array)field.GetValue(view))?.Length > 0) continue;
                    var parts = Array.CreateInstance(element, n);
                    for (int i = 0; i < n; i++)
                    {
                        var part = Resources.Load<GameObject>(field.Name + i);
                        parts.SetValue(element == typeof(GameObject) ? part : typeof(Component).IsAssignableFrom(element) ? part.GetComponent(element) : Resources.Load(field.Name + i, element), i);
                    }
                    field.SetValue(view, parts);
                }
        }

        /// <summary>The play scene's stand positions (one ally; one, two or three enemies) and its effect arrays, as the scene holds them.</summary>
        static void PlaySceneParts()
        {
            var resources = Game.Find<QuestBattlePlayManager>().GetComponentInChildren<BattleResourceManager>();
            Transform[] At(int n = 1) => Enumerable.Range(0, n).Select(_ => new GameObject("position").transform).ToArray();
            Game.Set(resources, "spineCharacterPositionMap", new[] { new PositionMap { map = Alice.Manager.GvgBattle.CharacterPositionMap.NormalFront, positions = At() } });
            resources.enemyCharacterPositionMap = new[] { null, new PositionArray { positions = At() }, new PositionArray { positions = At(2) }, new PositionArray { positions = At(3) } };
            Parts(resources, 3);
        }

        /// <summary>
        /// The UI scene's parts: its arrays and its prefabs' arrays, and each direction (start, clear,
        /// game over, time over, warning, wave start) as an object under its group whose animator, as
        /// nothing animates, is at its End state.
        /// </summary>
        static void UiSceneParts()
        {
            var ui = Game.Find<QuestBattleUiManager>();
            Parts(ui, 5);
            Parts((Component)Get(ui, "uiResourceManager"), 5);
            Parts(((GameObject)Get(ui, "deckCardPrefab")).GetComponent<QuestBattleSkillCardButtonView>(), 3);
            foreach (var prefab in new[] { "characterStatusPartsPrefab", "enemyStatusPartsPrefab", "bossStatusPartsPrefab" })
                Parts(((GameObject)Get(ui, prefab)).GetComponent<Alice.View.Common.QuestCharacterStatusUiView>(), 3);
            Directions(ui.GetComponentInChildren<QuestBattleDirectionContainerView>(true));
        }

        /// <summary>Each direction as an object under its group, its animator at its End state.</summary>
        internal static void Directions(QuestBattleDirectionContainerView directions)
        {
            foreach (var name in new[] { "QuestStartObject", "QuestClearObject", "GameOverObject", "TimeOverObject", "WarningObject", "WaveStartObject" })
            {
                var group = (GameObject)Get(directions, name);
                group.SetActive(true);
                var shown = new GameObject(name);
                shown.transform.SetParent(group.transform);
                shown.SetActive(false);
                shown.AddComponent<Animator>().Play("End");
                shown.AddComponent<QuestBattleDirectionView>();
                Game.Set(directions, name, shown);
            }
            Parts(((GameObject)Get(directions, "WaveStartObject")).transform.parent.GetComponent<QuestBattleWaveStart>(), 10);
        }

        /// <summary>An enemy spine prefab as it holds its skeleton data: one atlas and its material.</summary>
        internal static void SkeletonData(GameObject prefab)
        {
            var enemy = prefab.GetComponent<Alice.Manager.Common.EnemySpineManager>().SkeletonAnimator;
            enemy.skeletonDataAsset = ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>();
            enemy.skeletonDataAsset.atlasAssets = new[] { ScriptableObject.CreateInstance<Spine.Unity.AtlasAsset>() };
            enemy.skeletonDataAsset.atlasAssets[0].materials = new[] { new Material(Shader.Find("Sprites/Default")) };
        }

        readonly List<string> passed = new List<string>();

        /// <summary>Runs frames a millisecond apart (the reflector's casts come in real time) until done, noting the states passed.</summary>
        bool Run(Func<bool> done, int frames = 3000)
        {
            for (int i = 0; i < frames && !done(); i++)
            {
                StandInPlayer.RunFrames(1);
                System.Threading.Thread.Sleep(1);
                var state = Game.Find<Arbor.ArborFSM>()?.currentState?.name;
                if (state != null && (passed.Count == 0 || passed[^1] != state)) passed.Add(state);
            }
            return done();
        }

        /// <summary>
        /// The quest stand-by after the login (its server lines, session, masters, the unit changed on
        /// the friend select), its start button pressed, run to the battle's first normal wave; or,
        /// given a join's initial data, opened to join that battle. The battle's scenes get what
        /// their assets hold as they load.
        /// </summary>
        void StartBattle(string data = "quest-battle", QuestUnitStandByController.InitialData join = null)
        {
            Game.Boot("Login", data);
            Assert.True(Game.RunUntil(() => NetHelper.Instance != null && NetHelper.Instance.LoadedNetConfig));
            Aries.Http.TelvonexUserInfo.SessionId = "session-1";
            Aries.Http.TelvonexUserInfo.UUID = "uuid-1";
            Game.Master(new Alice.Data.Mst.AliceQuestAreaMstRecord { questAreaMstId = 21, questMapMstId = 2, name = "Forest edge" });
            Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 211, questAreaMstId = 21, name = "Wolves" });
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 11, name = "Knight", resourceName = "chara_11", isAvailable = true });
            Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 301, name = "Sword", questSkillMstId = 901 });
            Game.Master(new Alice.Data.Mst.SkillMstRecord { skillMstId = 901, name = "Slash", sp = 10, rangeType = 1, roleType = 1 });
            Game.Master(new Alice.Data.Mst.UserLevelupMstRecord { level = 12, levelupExp = 1000 });
            Game.Master(new Alice.Data.Tutorial.UserMiniTutorialDataRecord());
            var stored = Aries.Common.AriesSingleton<Alice.Model.QuestOutBattle.QuestUserStoredDataModelRepository>.Instance;
            stored.SetQuestAreaMstId(21);
            stored.SetQuestStageMstId(211);
            stored.SetJoinFriendSettingStatusType(Alice.Model.QuestOutBattle.QuestUserStoredDataModel.JoinFriendSettingStatusType.Modify);
            Game.Boot("QuestUnitStandBy", data);
            if (join != null) Game.Find<QuestUnitStandByController>().Initialize(join);
            // The game's dummy enemy (Resources).
            SkeletonData(Resources.Load<GameObject>("SpineData/DummyEnemy/Character_02_Plant"));
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "QuestBattlePlay") PlaySceneParts();
                if (scene.name == "QuestBattleUI") UiSceneParts();
                if (scene.name != "QuestBattleController") return;
                var fsm = AddStateGraph(Game.Find<QuestBattleController>().gameObject, QuestBattleGraph);
                // The boss's entrance effect that the boss-pop state shows.
                Game.Set(fsm.FindState("BossPopDrama").GetBehaviour<QuestBattleBossPopDramaFsm>(), "questBossAppear01VAPrefab", Resources.Load<GameObject>("QuestBossAppear01VA"));
            };
            Assert.True(Game.RunUntil(() => Game.Request("api/quest/get_stage_all_data") != null));
            StandInPlayer.RunFrames(60);

            Game.Find<QuestUnitStandByController>().OnClickStartButton();
            if (join == null) Assert.True(Run(() => passed.Contains("NormalWave") && Game.Request("api/quest_battle/wave_start") != null), string.Join("\n", Game.Requests()));
        }

        [Fact]
        public void StandByStartPlaysTheBattleThroughAWaveAndTheBossToTheQuestResult()
        {
            StartBattle();
            Assert.True(Game.Server.Requests.Any(r => r.Path == "api/quest_battle/initialize_stage" && r.Body.Contains("\"deckDataId\":5")));

            // From here the server answers the card's act, ticks the wave's end, then the boss wave.
            Game.Server.DataFolder = Game.Data("quest-battle-won");
            // The one-enemy stand, where the boss wave's boss stands, away from the origin.
            Game.Find<QuestBattlePlayManager>().GetComponentInChildren<BattleResourceManager>().enemyCharacterPositionMap[1].positions[0].position = new Vector3(3, 1, 0);
            Game.Find<QuestBattleController>().OnClickUseSkillAttack(41);

            Assert.True(Run(() => passed.Contains("BossPopDrama"), 6000), string.Join(" ", passed));
            // The boss's entrance effect plays where the boss stands.
            Assert.Equal(new Vector3(3, 1, 0), GameObject.Find("QuestBossAppear01VA(Clone)").transform.position);
            Assert.True(Run(() => Game.Texts().Contains("Forest edge Wolves"), 6000), string.Join(" ", passed) + "\n" + string.Join("\n", Game.Requests()));
            Assert.Equal(new[] { "InitialStage", "JoinMeDrama", "StartStageCountDownDrama", "NormalWave", "WaveWinDrama", "WaveTransitionDrama", "BossWarningDrama",
                "BossPopDrama", "PreBossMemberDrama", "BossWaveStartTextDrama", "BossWave", "StageClearDrama", "FinishStage" }, passed);
            var seen = new[] { "api/quest/set_unit_info", "api/quest_battle/initialize_stage", "api/quest_battle/initialize_stage", "api/quest_battle/get_info",
                "socket.io/room_join", "json/quest_battle/join_room", "json/quest_battle/skill_exec_player", "api/quest_battle/wave_clear", "api/quest_battle/get_info",
                "api/quest_battle/wave_clear", "api/quest_battle/finalize_stage_for_user", "api/quest/get_result" };
            Assert.Equal(seen, Game.Requests().Where(seen.Contains));
            Assert.Contains("cardDataId=41", Game.Request("socket.io/server").Body);
            Assert.Matches("\"questDataId\":77", Game.Request("api/quest/get_result").Body);
        }

        /// <summary>Counts the times its object is shown.</summary>
        class Shown : MonoBehaviour
        {
            public int count;
            void OnEnable() => count++;
        }

        [Fact]
        public void JoiningABattleInItsBossWavePlaysEachBossesAppearanceInTurn()
        {
            // The joined battle is in its boss wave, with three bosses.
            StartBattle("quest-battle-join", new QuestUnitStandByController.InitialData(211, 1, 77));
            // The boss appearance's direction, as the UI scene's parts hold it.
            Shown warning = null;
            Game.WhenLoaded("QuestBattleUI", () => warning = ((GameObject)Get(Game.Find<QuestBattleDirectionContainerView>(), "WarningObject")).AddComponent<Shown>());

            Assert.True(Run(() => passed.Contains("BossWave") && warning?.count > 0), string.Join(" ", passed) + "\n" + string.Join("\n", Game.Requests()));
            Run(() => false, 60);
            Assert.Equal(3, warning.count);
        }

        [Fact]
        public void RetireFromTheBattleSendsTheRetireOverTheRoomAndReturnsToTheHomePage()
        {
            StartBattle();

            // The retire popup's yes button.
            Game.Find<QuestBattleController>().OnClickRetire();

            Assert.True(Run(() => Game.Find<Alice.Controller.MyPage.MyPageController>() != null), string.Join(" ", passed) + "\n" + string.Join("\n", Game.Requests()));
            Assert.Equal(new[] { "NormalWave", "GameOverTextDrama", "RetireStage" }, passed.Skip(3));
            Assert.Contains("json/quest_battle/user_retire", Game.Requests());
            Assert.DoesNotContain("api/quest_battle/finalize_stage_for_user", Game.Requests());
        }

        [Fact]
        public void TestQuestSocketSceneJoinsItsRoomAndShowsASharedTargetTheRoomCastsBack()
        {
            var socket = OpenTestQuestSocket("quest-battle");
            Assert.True(Run(() => Game.Request("json/quest_battle/join_room") != null));
            var result = Game.Find<TestApiMainView>().transform.Find("resultText").GetComponent<UnityEngine.UI.Text>();

            socket.OnClickEvent("SetSharedFromUser");

            Assert.True(Run(() => result.text.Contains("enemyTargetMemberRank = 3")), result.text);
            Assert.Contains("\"key\":\"shared_from_user0\"", Game.Request("socket.io/set_shared_storage_in_room").Body);
        }

        [Fact]
        public void TestQuestSocketSceneShowsAMemberJoiningARankNoOneHeld()
        {
            OpenTestQuestSocket("quest-socket-member");
            var result = Game.Find<TestApiMainView>().transform.Find("resultText").GetComponent<UnityEngine.UI.Text>();

            Assert.True(Run(() => result.text.Contains("Ally")), result.text);
            Assert.Contains(QuestBattleDataManager.Instance.QuestBattleGuildMember, m => m.userId == 8 && m.memberRank == 5);
        }

        /// <summary>Opens the developer scene TestQuestSocket after the login, on the data folder given.</summary>
        static TestQuestSocketController OpenTestQuestSocket(string data)
        {
            Game.BootAfterLogin(data);
            Aries.Http.TelvonexUserInfo.UUID = "uuid-1";
            SceneManager.LoadScene("TestQuestSocket");
            StandInPlayer.RunFrames(1);
            // The scene's inspector values: the reflector's address, its timeout and the room.
            var socket = Game.Find<TestQuestSocketController>();
            socket.urlArr = new[] { Game.Server.BaseUrl };
            socket.timeout = 30;
            Game.Set(socket, "roomId", "quest-77");
            return socket;
        }
    }
}
