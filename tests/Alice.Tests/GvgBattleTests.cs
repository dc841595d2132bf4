using System;
using System.Linq;
using Alice.Controller.GvgBattle;
using Alice.Controller.GvgBattle.GvgBattleFsm;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    public class GvgBattleTests
    {
        [Fact]
        public void HeaderGvgButtonEntersTheBattleWhichRunsToTheResult()
        {
            Enter("gvg-battle");
            var states = new System.Collections.Generic.List<string>();
            bool Reached(string state) { var now = State(); if (now != null && now != states.LastOrDefault()) states.Add(now); return now == state; }
            Assert.True(Run(() => Reached("GvgBattleEveFsm")), Log());
            string[] entry = { "api/gvg_out_battle/get_gvg_view_params", "api/gvg/get_info", "api/gvg/change_ai_mode", "socket.io/room_join", "json/gvg/join_room" };
            Assert.Equal(entry, Game.Requests().Intersect(entry));
            Assert.Contains("api/gvg/get_art_list", Game.Requests());
            var battle = Game.Find<GvgBattleController>();

            // Before the start the player picks the enemy to aim at (shared with the room); the schedule tick that follows starts the battle.
            battle.OnChangeTarget(1, false);
            Assert.True(Run(() => Reached("GvgBattleFieldFsm")), Log());
            // The tick after the attack puts the own guild in siege; the tick after the siege attack brings it back to the field, ten seconds before the end.
            battle.OnUseNormalAttack();
            Assert.True(Run(() => Reached("GvgBattleSiegeFsm")), Log());
            battle.OnUseNormalAttackSiege();
            Assert.True(Run(() => Reached("GvgBattleFieldFsm")), Log());
            var ui = Game.Find<Alice.Manager.GvgBattle.GvgBattleUiManager>();
            // The enemy's combo of 2 broke on the attack's tick and is 2 again on the siege attack's: its count is shown again.
            Assert.Equal("2combo", Field<UnityEngine.UI.Text>(Field<Alice.View.GvgBattle.GvgBattleGuildInfoView>(ui, "enemyGuildInfo"), "guildComboPoint").text);
            var result = Field<GameObject>(ui, "resultBackgroundMask");
            result.AddComponent<Venus.View.GvgBattle.GvgBattleResultButton>();
            // The battle clock runs out: the room is left and the result is shown.
            Assert.True(Run(() => result.GetComponent<UnityEngine.UI.Button>().interactable && Game.Request("json/gvg/leave_room") != null), Log());
            Assert.Equal(new[] { "GvgBattleInitializeFsm", "GvgBattleEveFsm", "GvgBattleFieldFsm", "GvgBattleFieldToSiegeFsm", "GvgBattleSiegeFsm", "GvgBattleSiegeToFieldFsm", "GvgBattleFieldFsm" }, states);
            Assert.Equal(new[] { "socket.io/room_join", "json/gvg/join_room", "socket.io/set_shared_storage_in_room", "socket.io/server", "json/gvg/attack_player_multi", "socket.io/server", "json/gvg/attack_siege", "socket.io/room_leave", "json/gvg/leave_room" },
                Game.Requests().Where(r => r.StartsWith("socket.io/") || r.StartsWith("json/gvg/")));
            Assert.Contains(Game.Server.Requests, r => r.Body != null && r.Body.Contains("attack_player_multi?enemyTargetMemberRanks=1"));
            // The own guild ends with 120 points to the enemy's 300: only the loss is shown, over the mask.
            Assert.Equal(new[] { false, true, false, true }, Results.Select(n => Field<GameObject>(ui, n).activeInHierarchy));

            result.GetComponent<Venus.View.GvgBattle.GvgBattleResultButton>().OnPointerClick(null);
            // The GvG result, with the battle and its play and UI scenes gone.
            Assert.True(Run(() => Game.Request("api/gvg_out_battle/get_result") != null && Game.Texts().Contains("Red Queens")), Log());
            Assert.Contains("\"gvgDataId\":9", Game.Request("api/gvg_out_battle/get_result").Body);
            Assert.Equal(new[] { false, false, false, true }, new[] { "GvgBattleController", "GvgBattlePlay", "GvgBattleUI", "GvgResult" }.Select(n => SceneManager.GetSceneByName(n).isLoaded));
            Assert.IsType<Alice.Controller.GvgOutBattle.GvgResultController>(Alice.Controller.Common.BaseController.Instance);
        }

        [Fact]
        public void SiegeAttackButtonPressedAgainAfterItsSpCameBackWaitsOutTheNewCoolDown()
        {
            Enter("gvg-battle");
            Assert.True(Run(() => State() == "GvgBattleEveFsm"), Log());
            var battle = Game.Find<GvgBattleController>();
            battle.OnChangeTarget(1, false);
            Assert.True(Run(() => State() == "GvgBattleFieldFsm"), Log());
            battle.OnUseNormalAttack();
            Assert.True(Run(() => State() == "GvgBattleSiegeFsm"), Log());
            // From here the guild stays in siege: the siege attack's tick leaves the player no SP, the next target's tick gives it back.
            Game.Server.DataFolder = Game.Data("gvg-battle-siege");
            var button = Field<Alice.View.GvgBattle.GvgBattleNormalCardButton>(Game.Find<Alice.Manager.GvgBattle.GvgBattleUiManager>(), "siegeAttackButtonScript");
            Func<int> sp = () => Aries.Common.AriesSingleton<Alice.Model.GvgBattle.GvgBattleGuildMemberModelRepository>.Instance.FindOwn().GvgSp;
            button.OnPointerClick(null);
            float first = Time.time;
            Assert.True(Run(() => sp() == 0 && Time.time > first + 1), Log());
            battle.OnChangeTarget(1, false);
            Assert.True(Run(() => sp() == 50 && !button.useCheck), Log());
            button.OnPointerClick(null);
            float second = Time.time;
            // The first press's cool-down is over, the second's is not.
            Run(() => Time.time > first + 4.5f);
            Assert.True(button.useCheck);
            Assert.True(Run(() => !button.useCheck) && Time.time >= second + 4, Log());
        }

        [Fact]
        public void HeaderGvgButtonHiddenWhenTheBattleOpensShowsItOnceShownAgain()
        {
            Game.BootAfterLogin("gvg-battle");
            Game.Master(new Alice.Data.Guild.GuildDataRecord { guildDataId = 7, guildName = "Wonderland" });
            Game.Master(new Alice.Data.Guild.GuildOwnDataRecord { isOwnGuild = true });
            bool configured = false, tutored = false, answered = false;
            Alice.Net.Http.Config.ConfigApi.GetConfig(res => configured = true);
            Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(res => tutored = true);
            Assert.True(Run(() => configured && tutored));
            // The header is hidden (as the gacha animation hides it) when the GvG state arrives: the battle is open.
            var header = Game.Find<Alice.View.Common.Header.HeaderCanvas>();
            header.SetActive(false);
            Alice.Net.Http.GvgOutBattle.GvgOutBattleApi.GetGvgViewParams(res => { header.SetupHeaderButton(res); answered = true; }, error => { });
            Assert.True(Run(() => answered));
            header.SetActive(true);
            Assert.True(Run(() => header.GetCurrentGvgButtonStatus() == Alice.View.Header.CurrentGvgButtonStatus.inBattle), header.GetCurrentGvgButtonStatus().ToString());
        }

        [Fact]
        public void BattleInfoRefusedGoesToTheLoginWithoutLoadingTheBattlesScenes()
        {
            Enter("gvg-battle-refused");
            Assert.True(Run(() => SceneManager.GetSceneByName("Login").isLoaded), Log());
            Assert.Contains("api/gvg/get_info", Game.Requests());
            Assert.False(SceneManager.GetSceneByName("GvgBattleController").isLoaded);
            Assert.False(SceneManager.GetSceneByName("GvgBattlePlay").isLoaded);
            Assert.DoesNotContain("socket.io/room_join", Game.Requests());
        }

        [Fact]
        public void DeveloperSocketSceneJoinsTheBattleRoomAndShowsWhatItCasts()
        {
            Game.BootAfterLogin("gvg-battle");
            Aries.Http.TelvonexUserInfo.UUID = "uuid-7";
            SceneManager.LoadScene("TestGvgBattleSocket");
            Assert.True(Run(() => Game.Texts().Any(t => t.Contains("GvgBattleJoinRoomMeRes"))), Log());
            Assert.Contains("\"room_id\":\"alice_gvg9\"", Game.Request("json/gvg/join_room").Body);

            Game.Find<TestGvgBattleSocketController>().OnClickEvent("AttackPlayer");
            // The act comes back, then the schedule tick the server casts after an attack.
            Assert.True(Run(() => Game.Texts().Any(t => t.Contains("gvgHistoryId = 3"))), Log());
            Assert.Contains(Game.Server.Requests, r => r.Body != null && r.Body.Contains("attack_player_multi?enemyTargetMemberRanks=5"));
        }

        /// <summary>Runs frames until done, a millisecond apart, so that what the reflector sends in real time arrives.</summary>
        static bool Run(Func<bool> done)
        {
            return Game.RunUntil(() => { System.Threading.Thread.Sleep(1); return done(); }, 5000);
        }

        static string State()
        {
            var fsm = Game.Find<Arbor.ArborFSM>();
            return fsm == null || fsm.currentState == null ? null : fsm.currentState.name;
        }

        static string Log()
        {
            return State() + "\n" + string.Join("\n", Game.Requests());
        }

        /// <summary>
        /// What the login leaves behind (the player, user 7 of guild 7, their session and uuid, the
        /// mini tutorials), then the header's GvG button; the battle scene gets its state graph.
        /// </summary>
        static void Enter(string data)
        {
            Game.BootAfterLogin(data);
            Game.Master(new Alice.Data.User.UserDataRecord { userId = 7, playerId = 5007, name = "Rin" });
            Game.Master(new Alice.Data.Guild.GuildDataRecord { guildDataId = 7, guildName = "Wonderland" });
            Game.Master(new Alice.Data.Guild.GuildOwnDataRecord { isOwnGuild = true });
            Aries.Http.TelvonexUserInfo.SessionId = "session-7";
            Aries.Http.TelvonexUserInfo.UUID = "uuid-7";
            bool configured = false, tutored = false;
            Alice.Net.Http.Config.ConfigApi.GetConfig(res => configured = true);
            Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(res => tutored = true);
            Assert.True(Run(() => configured && tutored));
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, resourceName = "chara_101", isAvailable = true });
            Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 501, name = "Vorpal Sword", cardType = 1, rarity = 2, weaponType = 1 });
            Game.WhenLoaded("GvgBattleController", () => AddStateGraph(Game.Find<GvgBattleController>().gameObject));
            Game.WhenLoaded("GvgBattlePlay", FillPlayScene);
            Game.WhenLoaded("GvgBattleUI", FillUiScene);
            Alice.Controller.Common.BaseController.Instance.OnHeaderGvgButtonClicked();
        }

        /// <summary>What the play scene's inspector holds: the background prefab by type, the stand positions (each with its hit point), the effect and line prefabs, the spine characters' arrays, the camera root.</summary>
        static void FillPlayScene()
        {
            var resources = Game.Find<Alice.Manager.BattleCommon.BattleResourceManager>();
            var background = Resources.Load<GameObject>("Background");
            background.GetComponent<Alice.View.Background.BackgroundNormal>();
            Game.Set(resources, "BackgroundPrefabs", new[] { background });
            Transform Position(int i) { var p = new GameObject("Position" + i).transform; new GameObject("Hit").transform.SetParent(p); return p; }
            Game.Set(resources, "spineCharacterPositionMap", new[] { Alice.Manager.GvgBattle.CharacterPositionMap.NormalFront, Alice.Manager.GvgBattle.CharacterPositionMap.NormalBack }
                .Select(m => new Alice.Manager.BattleCommon.PositionMap { map = m, positions = Enumerable.Range(0, 15).Select(Position).ToArray() }).ToArray());
            Game.Set(resources, "EnemyDeath", new[] { Resources.Load<GameObject>("EnemyDeath") });
            Game.Set(resources, "DamageEffect", new[] { Resources.Load<GameObject>("DamageEffect") });
            var line = Resources.Load<GameObject>("LineToTarget");
            Game.Set(line.GetComponent<LineRendererPositionSet>(), "lineMaterial", new Material[2]);
            Game.Set(resources, "LineToTarget", line);
            var play = Game.Find<Alice.Manager.GvgBattle.GvgBattlePlayManager>();
            // The stage camera's root, a root object of the scene.
            var battleScene = SceneManager.GetActiveScene();
            SceneManager.SetActiveScene(SceneManager.GetSceneByName("GvgBattlePlay"));
            new GameObject("SceneCameraRoot");
            SceneManager.SetActiveScene(battleScene);
            Avatar(Field<GameObject>(play, "characterSpine"));
            Avatar(Field<GameObject>(Field<Alice.View.GvgBattle.GvgRecoverySpPlayView>(play, "spRecoveryMode"), "characterSpine"));
        }

        /// <summary>A spine character prefab's animator controllers (by weapon) and atlas and skeleton files (by body type).</summary>
        static void Avatar(GameObject spine)
        {
            var avatar = spine.GetComponent<Alice.View.Character.SpineAvatar>();
            foreach (var n in new[] { "1", "2", "3" })
            {
                Game.Set(avatar, "characterAnimatorList" + n, new AnimatorOverrideController[8]);
                Game.Set(avatar, "atlasAssetskeletonAsset" + n, new TextAsset[2]);
            }
        }

        static readonly string[] Results = { "resultWin", "resultLose", "resultDraw", "resultBackgroundMask" };

        /// <summary>What the UI scene's inspector holds: the status parts' own and enemy target icons; the results and their mask switched off until the end.</summary>
        static void FillUiScene()
        {
            var ui = Game.Find<Alice.Manager.GvgBattle.GvgBattleUiManager>();
            foreach (var n in Results) Field<GameObject>(ui, n).SetActive(false);
            Game.Set(Field<GameObject>(ui, "characterStatusParts").GetComponent<Alice.View.Common.CharacterStatusUiView>(), "targetIcon", new Sprite[2]);
        }

        static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(target);
        }

        /// <summary>The battle scene's Arbor graph: the nine states, each link to the state it leads to.</summary>
        static void AddStateGraph(GameObject root)
        {
            var fsm = root.AddComponent<Arbor.ArborFSM>();
            Type[] types = { typeof(GvgBattleInitializeFsm), typeof(GvgBattleEveFsm), typeof(GvgBattleFieldFsm), typeof(GvgBattleFieldToSiegeFsm), typeof(GvgBattleSiegeFsm),
                typeof(GvgBattleSiegeToFieldFsm), typeof(GvgBattleFieldToRecoveryFsm), typeof(GvgBattleRecoveryFsm), typeof(GvgBattleRecoveryToFieldFsm) };
            var states = types.Select(t => { var s = fsm.CreateState(t.Name); s.AddBehaviour(t); return s; }).ToArray();
            void Link(int from, string field, int to) => Game.Set(states[from].behaviours[0], field, new Arbor.StateLink { stateID = states[to].stateID });
            Link(0, "onFinishToEveStart", 1); Link(0, "onFinishToField", 2); Link(0, "onFinishToSiege", 4); Link(0, "onFinishToRecovery", 7);
            Link(1, "onFinishToField", 2);
            Link(2, "onFinishToSiege", 3); Link(2, "onFinishToRecovery", 6);
            Link(3, "onFinishToSiege", 4); Link(4, "onFinishToField", 5); Link(5, "onFinishToField", 2);
            Link(6, "onFinishToRecovery", 7); Link(7, "onFinishToField", 8); Link(8, "onFinishToField", 2);
        }
    }
}
