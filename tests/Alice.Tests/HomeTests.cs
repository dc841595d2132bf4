using System;
using System.Linq;
using Alice.Config;
using Alice.Net.Http.Config;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;

namespace Alice.Tests
{
    public class HomeTests
    {
        readonly ITestOutputHelper output;
        public HomeTests(ITestOutputHelper output) { this.output = output; }

        /// <summary>What the login leaves behind (API setup, stored config), then the scene loaded as a transition does.</summary>
        static void Open(string scene, string data)
        {
            Game.Boot("Common", data);
            // The Login scene's network helper, pointed at the server's net config.
            GameObject net = new GameObject("NetHelper");
            net.SetActive(false);
            AG.Net.NetHelper helper = net.AddComponent<AG.Net.NetHelper>();
            helper.netConfigUrlArr = new[] { Game.Server.BaseUrl.TrimEnd('/') + "/netconfig.json" };
            net.SetActive(true);
            UnityEngine.Object.DontDestroyOnLoad(net);
            Assert.True(Game.RunUntil(() => helper.LoadedNetConfig));
            AppConfig.InitLoginAppConfig();
            bool configured = false;
            ConfigApi.GetConfig(res => configured = true);
            Assert.True(Game.RunUntil(() => configured));
            SceneManager.LoadScene(scene);
            StandInPlayer.Frame();
        }

        [Fact]
        public void Explore()
        {
            Open("Mypage", "home");
            StandInPlayer.RunFrames(300);
            output.WriteLine(string.Join("\n", Game.Requests()));
            output.WriteLine(StandInPlayer.DumpTree());
        }
    }
}
