/*
 * Tests that boot tutorial scenes through the Game helper, drive their controllers directly and
 * then check the recorded API requests, the texts on screen or the active scene. BootAfterLogin
 * and LoadKeywords recreate the state a login leaves behind before a controller is used. Field
 * digs one value out of a recorded JSON body wherever it is nested.
 */
using System;
using System.IO;
using System.Linq;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Controller.Tutorial;
using UnityEngine;
using UnityEngine.SceneManagement;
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

            // The input has a space that the keyword "badword" lacks, yet the test expects the
            // filter to reject it.
            controller.OnCompleteUserNameInput("bad word");
            // A condition that is never true only lets 30 steps pass, so a request that was
            // wrongly sent would be recorded before the null check.
            Game.RunUntil(() => false, 30);
            Assert.Null(Game.Request("api/tutorial/set_user_name"));
            Assert.Contains(Game.Texts(), t => t.Contains("無法輸入"));

            controller.OnCompleteUserNameInput("Alice");
            Assert.True(Game.RunUntil(() => Game.Request("api/tutorial/set_user_name") != null));
            // Field searches the whole body, so the test does not depend on how deeply the request
            // wraps userName.
            Assert.Equal("Alice", Field(Game.Request("api/tutorial/set_user_name").Body, "userName"));

            // The introduction's animation ends: the tutorial goes on to the resource download.
            Animator animator = controller.gameObject.AddComponent<Animator>();
            animator.Play("TutorialNameIntroductionEnd");
            // OnEnterState is called directly with the animator's current state, as if the
            // introduction's end state had been entered.
            controller.OnEnterState(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
            Assert.True(Game.RunUntil(() => SceneManager.GetActiveScene().name == "TutorialResourceDownload", 300));
        }

        [Fact]
        public void MovieSkipOfTheOpeningsLastPartMovesToTheHomePage()
        {
            Game.Boot("TutorialMovie", "tutorial-movie");
            var controller = Game.Find<TutorialMovieController>();
            controller.Initialize(new TutorialMovieController.InitialData(MoviePattern.pattern2, 1));
            StandInPlayer.Frame();

            // Skipping during part 1 of pattern2 is expected to leave the movie and reach Mypage
            // within 300 steps.
            controller.SkipMovie();

            Assert.True(Game.RunUntil(() => SceneManager.GetActiveScene().name == "Mypage", 300));
        }

        [Fact]
        public void CharacterSelectionSendsTheChosenCharacter()
        {
            var controller = BootAfterLogin<TutorialCharacterSelectionController>("TutorialCharacterSelection", "tutorial-character");

            controller.OnSelectTutorialCharacter(TutorialCharacterSelectionController.SnowWhiteMstId, false);
            controller.OnCompleteSelection();

            Assert.True(Game.RunUntil(() => Game.Request("api/tutorial/set_character") != null));
            // Field returns JsonElement.ToString, so a numeric 2 and a string "2" in the body both
            // compare equal to "2".
            Assert.Equal("2", Field(Game.Request("api/tutorial/set_character").Body, "characterMstId"));
        }

        [Fact]
        public void ResourceDownloadPlaysTheOpeningMovieThenMovesToCharacterSelection()
        {
            BootAfterLogin<TutorialResourceDownloadController>("TutorialResourceDownload", "tutorial-download");

            // The longer limit of 900 steps covers the download, the opening movie and the scene
            // change together.
            Assert.True(Game.RunUntil(() => SceneManager.GetActiveScene().name == "TutorialCharacterSelection", 900));
        }

        [Fact]
        public void TutorialGachaLoadsTheUserAndTheTutorialGachaWhenTheNavigatorsTalkEnds()
        {
            var controller = BootAfterLogin<TutorialGachaController>("TutorialGacha", "tutorial-gacha");
            // Before the navigator's talk ends, no gacha request may be sent.
            Assert.Null(Game.Request("api/tutorial/get_tutorial_gacha"));

            controller.OnNavigatorTalkFinished();

            Assert.True(Game.RunUntil(() => Game.Request("api/tutorial/get_tutorial_gacha") != null, 300));
            Assert.Contains("api/user/get_user_data", Game.Requests());
        }

        [Fact]
        public void HomeCleaningTalkEndsOnTheTapOfItsLastLine()
        {
            // The home page as the tutorial reaches it, with the cleaning step next.
            Game.BootAfterLogin("tutorial-clean");
            bool loaded = false;
            // The callbacks are chained, so the flag flips only after the config and then the
            // mini-tutorial data have both loaded.
            Alice.Net.Http.Config.ConfigApi.GetConfig(res => Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(r => loaded = true));
            Assert.True(Game.RunUntil(() => loaded));
            // A level 1 record with levelupExp 100 is registered in the master data before Mypage
            // loads.
            Game.Master(new Alice.Data.Mst.UserLevelupMstRecord { level = 1, levelupExp = 100 });
            SceneManager.LoadScene("Mypage");
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Tutorial.TutorialConversationParts>() != null));
            var talk = Game.Find<Alice.View.Tutorial.TutorialConversationParts>();
            var text = talk.GetComponentInChildren<Text>(true);
            Assert.True(Game.RunUntil(() => text.text == "這個世界有著規則！", 30));

            // Each line read and tapped away, the last one too.
            for (int line = 1; line < 9; line++)
            {
                string shown = text.text;
                talk.OnTapScreen();
                Assert.True(Game.RunUntil(() => text.text != shown, 5));
            }
            Assert.Equal("讓那些愚蠢的嘍囉們受死！", text.text);
            talk.OnTapScreen();

            // Unity overloads == for destroyed objects, so talk compares equal to null once the
            // conversation is destroyed.
            Assert.True(Game.RunUntil(() => talk == null, 5));
        }

        /// <summary>The scene booted as the tutorial reaches it: after the login set up the API.</summary>
        static T BootAfterLogin<T>(string scene, string data) where T : UnityEngine.Object
        {
            Game.Boot(scene, data);
            AppConfig.InitLoginAppConfig();
            // The login's AGRoot (kept across scenes) holds the server lines read from netconfig.json.
            if (AG.Net.NetHelper.Instance == null) UnityEngine.Object.DontDestroyOnLoad(UnityEngine.Object.Instantiate(Resources.Load("AGRoot")));
            // The scene is not usable until the server lines have been read, which is given up to
            // 60 steps.
            Assert.True(Game.RunUntil(() => AG.Net.NetHelper.Instance.GameServerMulitLine != null, 60));
            // The extra 120 steps let the booted scene finish starting before its controller is
            // looked up.
            Game.RunUntil(() => false, 120);
            return Game.Find<T>();
        }

        /// <summary>The banned-word list as the login leaves it: checking on, the list read from the device.</summary>
        internal static void LoadKeywords(MonoBehaviour host, string words)
        {
            QuaviNex.KeywordFilter.Service.checkFilterWords = true;
            string dir = Aries.Common.AriesSingleton<RenvaNix.Manager.ResourceFile.ResourceFileManager>.Instance.LocalPathBase + QuaviNex.KeywordFilter.Service.KeywordsFilterRootPath;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + QuaviNex.KeywordFilter.Service.FileName, words);
            // Copying the version stored in PlayerPrefs into SrvVERSION makes the stored and
            // server versions agree when Load runs.
            QuaviNex.KeywordFilter.Service.SrvVERSION = PlayerPrefs.GetInt(QuaviNex.KeywordFilter.Service.KEYWORDS_VER_KEY);
            bool done = false;
            // Load is a coroutine, so it needs a MonoBehaviour to run on. Its callback sets done,
            // which the wait below polls for up to 30 steps.
            host.StartCoroutine(Aries.GameLib.KeywordFilter.Load(() => done = true));
            Assert.True(Game.RunUntil(() => done, 30));
        }

        /// <summary>A field of the decoded request body, wherever the request container holds it.</summary>
        static string Field(string body, string name)
        {
            return Find(System.Text.Json.JsonDocument.Parse(body).RootElement, name);
        }

        /// <summary>
        /// The search is depth-first and returns the first match in document order, e.g.
        /// {"data":{"userName":"Alice"}} gives "Alice". Values that are not objects, arrays
        /// included, return null, and null is also returned when the name is absent.
        /// </summary>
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

    }
}
