/*
 * Runs the game's developer scenes and debug options end to end. Each test boots with a named data
 * set, usually loads a scene, drives controllers directly or through clicks, then advances frames
 * until the expected state appears. Open and OpenTestAsset share the boot-then-load sequence, and
 * Children and Shown read UI state. StoreUserData seeds the records that the debug-option counts
 * are checked against. Results are read from on-screen texts, log lines caught through
 * Application.logMessageReceived, recorded requests by path, and Unity's null test on destroyed
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Test;
using Alice.View.Test;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Alice.Tests
{
    public class DeveloperTests
    {
        /// <summary>What the login leaves behind (the network helper on the server's net config, the API set up), then the scene loaded as a transition does.</summary>
        static void Open(string scene, string data, System.Action loaded = null)
        {
            Game.BootAfterLogin(data);
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
            // LoadScene finishes only on a later frame, so one frame must pass before the callback
            // can find the scene's objects.
            StandInPlayer.RunFrames(1);
            // The scene is there, not yet started: what its assets would have set.
            loaded?.Invoke();
            // The extra frames let the scene start with whatever the callback assigned.
            StandInPlayer.RunFrames(4);
        }

        static T[] Children<T>(GameObject content) where T : Component
        {
            // Enumerating the transform yields only direct children, in sibling order.
            // GetComponent gives null for a child without T, so the array can hold nulls.
            return content.transform.Cast<Transform>().Select(c => c.GetComponent<T>()).ToArray();
        }

        [Fact]
        public void ApiTesterSendsTheChosenApiWithTheTypedArgumentAndLogsTheAnswer()
        {
            GameObject categories = null, methods = null, args = null;
            // The prefabs must be set in the callback, before the controller starts and builds its
            // buttons from them. The content holders are private fields, so they are read by
            // reflection.
            Open("ApiTester", "api-tester", () =>
            {
                // The scene's button and argument prefabs.
                var controller = Game.Find<ApiTesterController>();
                Game.Set(controller, "selectCategoryButtonPrefab", Resources.Load<GameObject>("SelectCategoryButton"));
                Game.Set(controller, "selectMethodButtonPrefab", Resources.Load<GameObject>("SelectMethodButton"));
                Game.Set(controller, "methodArgPartsPrefab", Resources.Load<GameObject>("MethodArgParts"));
                var fields = typeof(ApiTesterController).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                categories = (GameObject)fields.First(f => f.Name == "categoryScrollViewContent").GetValue(controller);
                methods = (GameObject)fields.First(f => f.Name == "methodScrollViewContent").GetValue(controller);
                args = (GameObject)fields.First(f => f.Name == "methodArgScrollViewContent").GetValue(controller);
            });
            var log = new List<string>();
            Application.logMessageReceived += (message, trace, type) => log.Add(message);
            var categoryButtons = Children<CategorySelectButton>(categories);
            // Intersect keeps the order of the first sequence and drops duplicates. So this also
            // checks that the four labels appear in this order, each once.
            Assert.Equal(new[] { "User", "Guild", "Bbs", "GvgEvent" }, Game.Texts().Intersect(new[] { "User", "Guild", "Bbs", "GvgEvent" }));

            // Index 1 is the Guild button, since the buttons follow the label order checked above.
            // The handler is given no event data.
            categoryButtons[1].OnPointerClick(null);
            StandInPlayer.RunFrames(2);
            Assert.Contains("GuildSearch", Game.Texts());
            // Switching to User must replace the Guild method list, not add to it.
            categoryButtons[0].OnPointerClick(null);
            StandInPlayer.RunFrames(2);
            // The Guild methods are gone; the User one is listed.
            Assert.DoesNotContain("GuildSearch", Game.Texts());
            Children<MethodSelectButton>(methods).Single().OnPointerClick(null);
            StandInPlayer.RunFrames(2);
            var arg = Children<MethodArgParts>(args).Single();
            Assert.Contains("userId", Game.Texts());
            var field = arg.GetComponentInChildren<InputField>();
            // A new argument field starts at "0" before the user types.
            Assert.Equal("0", field.text);
            field.text = "42";
            Game.Find<ApiTesterController>().OnExecute();

            // The captured log is joined as the failure message, so a timeout shows what was
            // logged instead.
            Assert.True(Game.RunUntil(() => log.Any(l => l.StartsWith("ApiTester GetUserData:"))), string.Join("\n", log));
            Assert.Contains("name = Rin", log.First(l => l.StartsWith("ApiTester GetUserData:")));
            // The typed text is sent as the number 42, not as a quoted string.
            Assert.Contains("\"userId\":42", Game.Request("api/user/get_user_data").Body);
        }

        [Fact]
        public void TestGvgApiSceneShowsTheBattleInfoTheServerSent()
        {
            Open("TestGvgApi", "gvg-api");
            var result = Game.Find<TestApiMainView>().transform.Find("resultText").GetComponent<Text>();

            Game.Find<TestGvgApiController>().OnClickApi("GetInfo");

            Assert.True(Game.RunUntil(() => result.text.Contains("BattleNum = 2")), result.text);
            Assert.Contains("EnemyGuildDataId = 13", result.text);
            Assert.NotNull(Game.Request("api/gvg/get_info"));
        }

        /// <summary>The test-asset scene with the texture it loaded from the tips bundle shown.</summary>
        static Image OpenTestAsset()
        {
            Open("TestAsset", "test-asset");
            var image = Game.Find<Alice.Controller.Item.TestAssetController>().GetComponentInChildren<Image>();
            // The sprite arrives only after the bundle loads, so frames run until it is set.
            Assert.True(Game.RunUntil(() => image.sprite != null));
            Assert.Equal("Tips008", image.sprite.texture.name);
            Assert.NotNull(Game.Request("assetbundle/Android/tips1"));
            return image;
        }

        [Fact]
        public void TestAssetSceneShowsTheBundlesTextureAndUnloadingAllDestroysIt()
        {
            var image = OpenTestAsset();
            var texture = image.sprite.texture;

            Game.Find<Alice.Controller.Item.TestAssetController>().UnloadAssetTrue();
            StandInPlayer.RunFrames(1);
            // The test still holds the reference, but Unity's == reports a destroyed object as
            // null. Unloading with everything destroys the texture.
            Assert.True(texture == null);

            Game.Find<Alice.Controller.Item.TestAssetController>().DestroyImage();
            StandInPlayer.RunFrames(1);
            // Destroy takes effect at the end of a frame, hence the frame before checking.
            Assert.True(image == null);
        }

        [Fact]
        public void TestAssetSceneUnloadKeepingObjectsRemovesItsButtonsButKeepsTheTexture()
        {
            var image = OpenTestAsset();
            var controller = Game.Find<Alice.Controller.Item.TestAssetController>();
            var buttons = controller.GetComponentsInChildren<Button>();
            // The count is taken before unloading so that each button can be checked afterwards.
            Assert.Equal(3, buttons.Length);

            controller.UnloadAssetFalse();
            StandInPlayer.RunFrames(1);

            // This unload destroys the controller and all three buttons, yet the texture loaded
            // from the bundle stays alive.
            Assert.True(controller == null);
            Assert.All(buttons, b => Assert.True(b == null));
            Assert.True(image.sprite.texture != null);
        }

        /// <summary>Whether the Common scene's canvas is shown; null while there is none.</summary>
        static bool? Shown<T>() where T : MonoBehaviour
        {
            var canvas = RenvaNix.Core.Common.SingletonMonoBehaviour<T>.Instance;
            // Returns activeSelf, so a canvas hidden only by an inactive parent still reads as
            // shown.
            return canvas == null ? null : canvas.gameObject.activeSelf;
        }

        [Fact]
        public void TestCreativeTemplateAddsTheCommonSceneWithItsHeaderAndFooterShown()
        {
            // Started on its own, as a designer would play it.
            Game.Boot("TestCreative", "empty");

            // Frames run until the Common scene is loaded and its header exists. Only then can the
            // singletons be read.
            Assert.True(Game.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetSceneByName("Common").isLoaded && Game.Find<Alice.View.Common.Header.HeaderCanvas>() != null));
            StandInPlayer.RunFrames(2);
            Assert.True(Shown<Alice.View.Common.Header.HeaderCanvas>());
            Assert.True(Shown<Alice.View.Common.Footer.FooterCanvas>());
            // Exactly one CommonController means the Common scene was added once, not once per
            // scene.
            Assert.Single(Object.FindObjectsOfType<Alice.Controller.Common.CommonController>());
        }

        [Fact]
        public void TestHideHeaderFooterSceneHidesTheHeaderAndFooter()
        {
            Open("TestAsset", "test-asset");
            // Comparing with true keeps waiting while Shown is still null, that is, before the
            // Common scene's canvas exists.
            Assert.True(Game.RunUntil(() => Shown<Alice.View.Common.Header.HeaderCanvas>() == true));

            // The game's own scene change, which keeps the Common scene.
            Alice.Controller.Common.BaseController.Instance.OnTransitionSceneStart("TestHideHeaderFooter");

            Assert.True(Game.RunUntil(() => Game.Find<Alice.Controller.MyPage.TestHideHeaderFooterController>() != null));
            // Both canvases must still exist and be inactive; a missing canvas gives null and
            // fails the wait.
            Assert.True(Game.RunUntil(() => Shown<Alice.View.Common.Header.HeaderCanvas>() == false && Shown<Alice.View.Common.Footer.FooterCanvas>() == false));
        }

        static void StoreUserData()
        {
            // One user with id 7, one available and one unavailable character master, and one
            // character owned by user 7.
            Game.Master(new Alice.Data.User.UserDataRecord { userId = 7, name = "Rin" });
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", isAvailable = true });
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 102, name = "Mage", isAvailable = false });
            Game.Master(new Alice.Data.Character.CharacterDataRecord { characterDataId = 1, characterMstId = 101, userId = 7 });
        }

        [Fact]
        public void DebugOptionsDeleteThePreferencesAndTheLocalDataAndRestartAsANewUser()
        {
            Game.BootAfterLogin("debug-options");
            StoreUserData();
            var options = SROptions.Current;
            // Uid is the stored user's id as text.
            Assert.Equal("7", options.Uid);
            // Only the available characters are counted.
            Assert.Equal("1", options.CharacterMstRecordListCount);
            Assert.Equal("1", options.CharacterDataRecordListCount);

            options.ErrorEnabled = false;
            // Hiding errors is stored as IsHideError = 1 in the player preferences.
            Assert.Equal(1, PlayerPrefs.GetInt("IsHideError"));
            options.DeleteAllPlayerPrefs();
            // Deleting the preferences turns errors back on, since the option is read from
            // IsHideError.
            Assert.True(options.ErrorEnabled);

            options.DeleteAllLocalDBFiles();
            // With the local data gone, Uid falls back to this text and both counts fall to "0".
            Assert.Equal("未取得用戶資料", options.Uid);
            Assert.Equal("0", options.CharacterMstRecordListCount);
            Assert.Equal("0", options.CharacterDataRecordListCount);

            // The data and preferences are set again, so the restart is seen to clear them itself.
            StoreUserData();
            PlayerPrefs.SetString("debug_uuid", "old-uuid");
            PlayerPrefs.SetInt("IsHideError", 1);
            options.RestartNewUser();
            // The new uuid has GUID form and differs from the stored one. The restart also resets
            // the error setting and the local records.
            Assert.Matches("^[0-9a-f]{8}-[0-9a-f]{4}-", options.Uuid);
            Assert.NotEqual("old-uuid", options.Uuid);
            Assert.True(options.ErrorEnabled);
            Assert.Equal("未取得用戶資料", options.Uid);
            Assert.Equal("0", options.CharacterDataRecordListCount);
        }

        [Fact]
        public void DebugOptionsSwitchTheLogTheMaskColourTheResolutionAndThePanelAndReloadTheScene()
        {
            Open("TestHideHeaderFooter", "debug-options");
            var options = SROptions.Current;
            var log = new List<string>();
            Application.logMessageReceived += (message, trace, type) => log.Add(message);

            options.LogEnabled = false;
            Debug.Log("hidden line");
            options.LogEnabled = true;
            Debug.Log("shown line");
            // Only lines ending in " line" are compared, so the game's own logging does not
            // disturb the check. The hidden line never reaches the handler.
            Assert.Equal(new[] { "shown line" }, log.Where(l => l.EndsWith(" line")));

            var mask = RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.View.Common.EventMaskCanvas>.Instance;
            var maskImage = (Image)typeof(Alice.View.Common.EventMaskCanvas).GetField("maskImage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(mask);
            options.FilterEnabled = true;
            // Turning the filter on tints the mask red at 30% opacity; turning it off leaves it
            // fully transparent.
            Assert.Equal(new Color(1f, 0f, 0f, 0.3f), maskImage.color);
            options.FilterEnabled = false;
            Assert.Equal(0f, maskImage.color.a);

            // The phone's 1080 x 1920 screen: the longer side shrinks to the chosen size, and is never enlarged.
            options.SetResolution_1280();
            // 1920 shrinks to 1280, a factor of 2/3, so the width goes from 1080 to 720.
            Assert.Equal((720, 1280), (Screen.width, Screen.height));
            options.SetResolution_1334();
            // 1334 would be larger than the current 1280, so the size stays.
            Assert.Equal((720, 1280), (Screen.width, Screen.height));

            // The debug tool's holder, as the scene has it.
            var parts = new GameObject("DebugParts").AddComponent<Alice.View.WebView.DebugParts>();
            Game.Set(parts, "debugToolPrefab", Resources.Load<GameObject>("DebugTool"));
            SRDebugger.SRDebug.Instance.ShowDebugPanel();
            // Opening the tool hides the debugger panel shown just before and puts one tool under
            // the holder.
            options.ViewDebugTool();
            Assert.False(SRDebugger.SRDebug.Instance.IsDebugPanelVisible);
            Assert.Equal(1, parts.transform.childCount);

            options.DisableSRDebugger();
            // After this the debugger's trigger no longer opens it.
            Assert.False(SRDebugger.SRDebug.Instance.IsTriggerEnabled);

            var before = Game.Find<Alice.Controller.MyPage.TestHideHeaderFooterController>();
            options.Reload();
            // The old controller is destroyed and a new one is found, so the scene really loaded
            // again.
            Assert.True(Game.RunUntil(() => before == null && Game.Find<Alice.Controller.MyPage.TestHideHeaderFooterController>() != null));
        }

        [Fact]
        public void DebugOptionsEndEachGvgBgmSectionTenSecondsBeforeTheBattlesTimeLimit()
        {
            // The battle's info as the GvG API test scene fetches it: 20 minutes left.
            Open("TestGvgApi", "gvg-api");
            var result = Game.Find<TestApiMainView>().transform.Find("resultText").GetComponent<Text>();
            Game.Find<TestGvgApiController>().OnClickApi("GetInfo");
            Assert.True(Game.RunUntil(() => result.text.Contains("BattleNum = 2")));

            SROptions.Current.Section1();
            SROptions.Current.Section4();

            // 20 minutes is 1200 seconds; ending ten seconds early gives 1190 for both the first
            // and the final section.
            Assert.Equal(1190.0, Alice.Config.CommonBgmConfig.firstSection);
            Assert.Equal(1190.0, Alice.Config.CommonBgmConfig.finalSection[0]);
            // The third section is expected to read 120 after both calls.
            Assert.Equal(120.0, Alice.Config.CommonBgmConfig.thirdSection);
        }

        [Fact]
        public void DebugToolOpenedFromTheDebugOptionsClosesOnItsCloseButton()
        {
            Open("TestHideHeaderFooter", "debug-options");
            // The debug tool's holder, as the scene has it.
            var parts = new GameObject("DebugParts").AddComponent<Alice.View.WebView.DebugParts>();
            Game.Set(parts, "debugToolPrefab", Resources.Load<GameObject>("DebugTool"));
            SROptions.Current.ViewDebugTool();
            Assert.Equal(1, parts.transform.childCount);

            parts.OnClickClose();
            // The tool is destroyed at the end of the frame, so a frame must run before counting.
            StandInPlayer.RunFrames(1);

            Assert.Equal(0, parts.transform.childCount);
        }
    }
}
