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
            Assert.True(Game.RunUntil(() => State() == "GvgBattleEveFsm", 3000), Log());
        }

        [Fact]
        public void BattleInfoRefusedGoesToTheLoginWithoutLoadingTheBattlesScenes()
        {
            Enter("gvg-battle-refused");
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("Login").isLoaded), Log());
            Assert.Contains("api/gvg/get_info", Game.Requests());
            Assert.False(SceneManager.GetSceneByName("GvgBattleController").isLoaded);
            Assert.False(SceneManager.GetSceneByName("GvgBattlePlay").isLoaded);
            Assert.DoesNotContain("socket.io/room_join", Game.Requests());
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
            Assert.True(Game.RunUntil(() => configured && tutored));
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, resourceName = "chara_101", isAvailable = true });
            Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 501, name = "Vorpal Sword", cardType = 1, rarity = 2, weaponType = 1 });
            WhenLoaded("GvgBattleController", () => AddStateGraph(Game.Find<GvgBattleController>().gameObject));
            WhenLoaded("GvgBattlePlay", FillPlayScene);
            WhenLoaded("GvgBattleUI", FillUiScene);
            Alice.Controller.Common.BaseController.Instance.OnHeaderGvgButtonClicked();
        }

        /// <summary>What the play scene's inspector holds: the background prefab by type, the stand positions (each with its hit point).</summary>
        static void FillPlayScene()
        {
            var resources = Game.Find<Alice.Manager.BattleCommon.BattleResourceManager>();
            Game.Set(resources, "BackgroundPrefabs", new[] { Prefab<Alice.View.Background.BackgroundNormal>("Background") });
            Transform Position(int i) { var p = new GameObject("Position" + i).transform; new GameObject("Hit").transform.SetParent(p); return p; }
            Game.Set(resources, "spineCharacterPositionMap", new[] { Alice.Manager.GvgBattle.CharacterPositionMap.NormalFront, Alice.Manager.GvgBattle.CharacterPositionMap.NormalBack }
                .Select(m => new Alice.Manager.BattleCommon.PositionMap { map = m, positions = Enumerable.Range(0, 15).Select(Position).ToArray() }).ToArray());
        }

        /// <summary>What the UI scene's inspector holds: the status parts' own and enemy target icons.</summary>
        static void FillUiScene()
        {
            var ui = Game.Find<Alice.Manager.GvgBattle.GvgBattleUiManager>();
            Game.Set(Field<GameObject>(ui, "characterStatusParts").GetComponent<Alice.View.Common.CharacterStatusUiView>(), "targetIcon", new Sprite[2]);
        }

        static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(target);
        }

        /// <summary>A prefab holding T, its parts filled as the asset holds them.</summary>
        static GameObject Prefab<T>(string name) where T : Component
        {
            var prefab = Resources.Load<GameObject>(name);
            prefab.GetComponent<T>();
            return prefab;
        }

        static void WhenLoaded(string scene, Action fill)
        {
            UnityEngine.Events.UnityAction<Scene, LoadSceneMode> loaded = null;
            loaded = (s, mode) =>
            {
                if (s.name != scene) return;
                SceneManager.sceneLoaded -= loaded;
                fill();
            };
            SceneManager.sceneLoaded += loaded;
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
