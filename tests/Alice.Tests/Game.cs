using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alice.Tests
{
    /// <summary>
    /// Boots the game as the player does: the game-server stand-in on loopback, the setting that points
    /// the game at it, the engine stand-in running the game's start-up and its first scene. The game
    /// binds the server's address once per process, so one server serves the whole run and each test
    /// names its own data folder under data/.
    /// </summary>
    public static class Game
    {
        static GameServerStandIn server;
        static int firstRequest;

        public static GameServerStandIn Server
        {
            get
            {
                if (server == null)
                {
                    Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", Path.Combine(Path.GetTempPath(), "alice-tests-" + Guid.NewGuid().ToString("N")));
                    server = new GameServerStandIn();
                    Environment.SetEnvironmentVariable(Alice.Config.EnvironmentDefineDevelopment.GameServerSetting, server.Start(Data("empty")));
                }
                return server;
            }
        }

        public static string Data(string name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "data", name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Loads the scene from a fresh engine, with the server answering from data/{data}.</summary>
        public static void Boot(string scene, string data)
        {
            Server.DataFolder = Data(data);
            firstRequest = Server.Requests.Length;
            StandInPlayer.Reset();
            StandInPlayer.Boot(scene, typeof(Alice.Config.AppConfig).Assembly);
        }

        /// <summary>
        /// Loads the Common scene with what the Login scene leaves behind for a later screen: the
        /// login's API setup and the AGRoot prefab's net helper on the server's net config.
        /// </summary>
        public static void BootAfterLogin(string data)
        {
            Boot("Common", data);
            Alice.Config.AppConfig.InitLoginAppConfig();
            AG.AGUtil.InitAGRoot();
            Assert.True(RunUntil(() => AG.Net.NetHelper.Instance != null && AG.Net.NetHelper.Instance.LoadedNetConfig));
        }

        /// <summary>The paths of the API requests the server saw since the last boot.</summary>
        public static string[] Requests()
        {
            return Server.Requests.Skip(firstRequest).Select(r => r.Path).ToArray();
        }

        public static GameServerRequest Request(string path)
        {
            return Server.Requests.Skip(firstRequest).LastOrDefault(r => r.Path == path);
        }

        public static bool RunUntil(Func<bool> done, int frames = 600)
        {
            return StandInPlayer.RunUntil(done, frames);
        }

        public static T Find<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        /// <summary>Puts a popup in the scene's popup list, as the scene asset holds it (the stand-in scene's list is empty).</summary>
        public static T AddPagePopup<T>(Alice.Controller.Common.BaseController controller, string name) where T : Alice.View.Common.PopupView
        {
            const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var prefab = Resources.Load<GameObject>(name);
            prefab.name = name;
            var list = controller.GetComponentInChildren<Alice.View.Common.PopupList>();
            var pages = (System.Collections.Generic.List<Alice.View.Common.PopupView>)typeof(Alice.View.Common.PopupList).GetField("pagePopupList", any).GetValue(list);
            pages.Add(prefab.GetComponent<T>());
            var map = (System.Collections.Generic.Dictionary<string, int>)typeof(Alice.Controller.Common.BaseController).GetField("popupMap", any).GetValue(controller);
            map[name] = pages.Count - 1;
            return prefab.GetComponent<T>();
        }

        /// <summary>A master row, as the master data download leaves it in the local database.</summary>
        public static void Master<T>(T record) where T : RenvaNix.Core.Local.RecordBase, new()
        {
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.LocalInsertData<T>(record);
        }

        /// <summary>Sets a serialized field (declared on the object's class or a base class), as the scene asset would.</summary>
        public static void Set(object target, string field, object value)
        {
            var type = target.GetType();
            System.Reflection.FieldInfo info = null;
            for (; info == null && type != null; type = type.BaseType)
                info = type.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            info.SetValue(target, value);
        }

        /// <summary>Runs the action once the scene is loaded, before its controller gets its initial data.</summary>
        public static void WhenLoaded(string scene, Action fill)
        {
            UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> loaded = null;
            loaded = (s, mode) =>
            {
                if (s.name != scene) return;
                UnityEngine.SceneManagement.SceneManager.sceneLoaded -= loaded;
                fill();
            };
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += loaded;
        }

        /// <summary>The texts of the active Text components on screen.</summary>
        public static string[] Texts()
        {
            return UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().Select(t => t.text).ToArray();
        }
    }
}
