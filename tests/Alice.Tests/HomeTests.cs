using System;
using System.Linq;
using Alice.Config;
using Alice.Net.Http.Config;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    public class HomeTests
    {
        /// <summary>What the login leaves behind (API setup, stored config), then the scene loaded as a transition does.</summary>
        static void Open(string scene, string data)
        {
            Game.Boot("Common", data);
            // The engine reset cut off the requests of the last boot: free their places.
            Aries.Http.ConnectionOperationScheduler.CancelAll();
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
            bool tutorialRead = false;
            Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(res => tutorialRead = true);
            Assert.True(Game.RunUntil(() => tutorialRead));
            // The level table, as the master data download leaves it.
            global::RenvaNix.Core.Local.Rdb.Instance.LocalInsertData<Alice.Data.Mst.UserLevelupMstRecord>(new Alice.Data.Mst.UserLevelupMstRecord { level = 12, levelupExp = 100 });
            SceneManager.LoadScene(scene);
            StandInPlayer.Frame();
        }

        static string TextOf(Component parent, string path)
        {
            return parent.transform.Find(path).GetComponent<UnityEngine.UI.Text>().text;
        }

        [Fact]
        public void MyPageShowsTheUserAndPageCounts()
        {
            Open("Mypage", "home");
            var parts = Game.Find<Alice.View.MyPage.MyPageParts>();
            Assert.True(Game.RunUntil(() => TextOf(parts, "userRankValueText") != ""));
            Assert.Equal("12", TextOf(parts, "userRankValueText"));
            Assert.Equal("99+", TextOf(parts, "missionCountValueText"));
            Assert.Equal("3", TextOf(parts, "presentCountValueText"));
            var header = Game.Find<Alice.View.Common.Header.HeaderCanvas>();
            Assert.True(Game.RunUntil(() => TextOf(header, "headerMoneyValueText") != ""));
            Assert.Equal("12,345", TextOf(header, "headerMoneyValueText"));
        }

        [Fact]
        public void MyPageProfileButtonMovesToTheProfileScene()
        {
            Open("Mypage", "home");
            var parts = Game.Find<Alice.View.MyPage.MyPageParts>();
            Assert.True(Game.RunUntil(() => TextOf(parts, "userRankValueText") != ""));
            Game.Find<Alice.Controller.MyPage.MyPageController>().OnProfileButtonClicked();
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("ProfileTop").isLoaded));
        }
    }
}
