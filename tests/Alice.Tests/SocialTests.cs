using System.Linq;
using Alice.Config;
using Alice.Controller.RelationShip;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Alice.Tests
{
    public class SocialTests
    {
        /// <summary>What the login leaves behind (the network helper on the server's net config, the API set up), then the scene loaded as a transition does.</summary>
        static void Open(string scene, string data)
        {
            Game.Boot("Common", data);
            // The engine reset cut off the requests of the last boot: cancel them and let the scheduler run anew.
            Aries.Http.ConnectionOperationScheduler.CancelAll();
            int limit = Aries.Http.ConnectionOperationScheduler.MaxConcurrent;
            Aries.Http.ConnectionOperationScheduler.MaxConcurrent = limit + 1;
            Aries.Http.ConnectionOperationScheduler.MaxConcurrent = limit;
            GameObject net = new GameObject("NetHelper");
            net.SetActive(false);
            AG.Net.NetHelper helper = net.AddComponent<AG.Net.NetHelper>();
            helper.netConfigUrlArr = new[] { Game.Server.BaseUrl.TrimEnd('/') + "/netconfig.json" };
            net.SetActive(true);
            Object.DontDestroyOnLoad(net);
            Assert.True(Game.RunUntil(() => helper.LoadedNetConfig));
            AppConfig.InitLoginAppConfig();
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
            StandInPlayer.RunFrames(5);
        }

        static string[] Texts()
        {
            return Object.FindObjectsOfType<Text>().Select(t => t.text).ToArray();
        }

        [Fact]
        public void FriendTopFollowButtonOpensTheFollowListWithTheServersFriends()
        {
            Open("FriendTop", "friends");
            // The friend's character, as the master data download leaves it.
            global::RenvaNix.Core.Local.Rdb.Instance.LocalInsertData<Alice.Data.Mst.CharacterMstRecord>(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101" });

            Game.Find<FriendTopController>().OnFollowListButtonClicked();

            Assert.True(Game.RunUntil(() => Texts().Contains("Rin")), StandInPlayer.DumpTree());
            Assert.NotNull(Game.Find<FriendListController>());
            Assert.Contains("追蹤名單", Texts());
            Assert.Matches("\"relationShip\":\\[\"FOLLOW\",\"FRIEND\"\\]", Game.Request("api/relationship/get_relationship_data").Body);
        }
    }
}
