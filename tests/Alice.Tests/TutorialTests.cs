using System;
using System.IO;
using System.Linq;
using Alice.Config;
using Alice.Controller.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Alice.Tests
{
    public class TutorialTests
    {
        [Fact]
        public void NameEntrySendsTheTypedNameAndRejectsABannedWord()
        {
            var controller = BootAfterLogin<TutorialNameController>("TutorialName", "tutorial-name");
            LoadKeywords(controller, "badword");

            controller.OnCompleteUserNameInput("bad word");
            Game.RunUntil(() => false, 30);
            Assert.Null(Game.Request("api/tutorial/set_user_name"));
            Assert.Contains(Texts(), t => t.Contains("無法輸入"));

            controller.OnCompleteUserNameInput("Alice");
            Assert.True(Game.RunUntil(() => Game.Request("api/tutorial/set_user_name") != null));
            Assert.Equal("Alice", Field(Game.Request("api/tutorial/set_user_name").Body, "userName"));
        }

        /// <summary>The scene booted as the tutorial reaches it: after the login set up the API.</summary>
        static T BootAfterLogin<T>(string scene, string data, Action<T> initialize = null) where T : UnityEngine.Object
        {
            Game.Boot(scene, data);
            AppConfig.InitLoginAppConfig();
            // The login's AGRoot (kept across scenes) holds the server lines read from netconfig.json.
            if (AG.Net.NetHelper.Instance == null) UnityEngine.Object.DontDestroyOnLoad(UnityEngine.Object.Instantiate(Resources.Load("AGRoot")));
            Assert.True(Game.RunUntil(() => AG.Net.NetHelper.Instance.GameServerMulitLine != null, 60));
            T controller = Game.Find<T>();
            if (initialize != null) initialize(controller);
            Game.RunUntil(() => false, 120);
            return controller;
        }

        /// <summary>The banned-word list as the login leaves it: checking on, the list read from the device.</summary>
        static void LoadKeywords(MonoBehaviour host, string words)
        {
            QuaviNex.KeywordFilter.Service.checkFilterWords = true;
            string dir = Aries.Common.AriesSingleton<RenvaNix.Manager.ResourceFile.ResourceFileManager>.Instance.LocalPathBase + QuaviNex.KeywordFilter.Service.KeywordsFilterRootPath;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + QuaviNex.KeywordFilter.Service.FileName, words);
            QuaviNex.KeywordFilter.Service.SrvVERSION = PlayerPrefs.GetInt(QuaviNex.KeywordFilter.Service.KEYWORDS_VER_KEY);
            bool done = false;
            host.StartCoroutine(Aries.GameLib.KeywordFilter.Load(() => done = true));
            Assert.True(Game.RunUntil(() => done, 30));
        }

        /// <summary>A field of the decoded request body, wherever the request container holds it.</summary>
        static string Field(string body, string name)
        {
            return Find(System.Text.Json.JsonDocument.Parse(body).RootElement, name);
        }

        static string Find(System.Text.Json.JsonElement e, string name)
        {
            if (e.ValueKind != System.Text.Json.JsonValueKind.Object) return null;
            foreach (var p in e.EnumerateObject())
            {
                if (p.Name == name) return p.Value.ToString();
                string inner = Find(p.Value, name);
                if (inner != null) return inner;
            }
            return null;
        }

        static string[] Texts()
        {
            return UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.text).ToArray();
        }
    }
}
