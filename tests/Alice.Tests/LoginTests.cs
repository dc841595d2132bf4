/*
 * Tests for the Login scene: each one boots the scene against a named set of server answers,
 * drives the controllers through their button handlers or FSM states, and then checks the requests
 * recorded, the popups and texts on screen, the loaded scenes and the current
 * BaseController.Instance. BootLogin must come first. LogIn waits on the static
 * LoginMenuController.checkedMaintenance before it presses login. Several tests share the
 * PlayerPrefs keys debug_uuid, debug_domain and HASHLIST_VERSION and check whether an action
 * removes them. Some swap Game.Server.DataFolder partway through, so later requests get a
 * different set of answers.
 */
using System.Linq;
using Alice.Controller.Login;
using Alice.Controller.Transfer;
using Alice.View.Common.Popup;
using Alice.View.Transfer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Alice.Tests
{
    public class LoginTests
    {
        /// <summary>Boots the Login scene (its noise effect held switched off until the life time is shown) and waits for the server lines.</summary>
        static LoginMenuController BootLogin(string data)
        {
            // The data name picks the set of answers the server gives, the same names later passed
            // to Game.Data when a test swaps them.
            Game.Boot("Login", data);
            var login = Game.Find<LoginMenuController>();
            // Nothing is sent until the net config is loaded. If it is not loaded within 300
            // frames, the assert fails here instead of the test timing out later on a missing
            // request.
            Assert.True(Game.RunUntil(() => AG.Net.NetHelper.Instance != null && AG.Net.NetHelper.Instance.LoadedNetConfig, 300));
            return login;
        }

        /// <summary>The company logo's animator reaches its end state; once maintenance is checked, the player types the id and presses login.</summary>
        static void LogIn(LoginMenuController title)
        {
            // The test enters the FSM state the logo animation ends in directly, so it does not
            // wait for the animation to play.
            StandInPlayer.EnterState<Alice.Controller.Common.ControllerFsm>(title, "CompanyLogoEnd");
            // The maintenance test near the end shows that a login pressed without a passed check
            // sends no api/alice_login, so the flag must be set before the id is typed.
            Assert.True(Game.RunUntil(() => LoginMenuController.checkedMaintenance, 300));
            title.transform.Find("accountInput").GetComponent<InputField>().text = "player1";
            title.OnClickLoginBth();
        }

        /// <summary>Presses the OK button of the general popup on screen, as the player does.</summary>
        static void PressOk()
        {
            // okBtn is a non-public instance field read by reflection. Renaming it breaks this
            // only at run time.
            var ok = (Alice.View.Common.HidePagePopupButton)typeof(GeneralPopupView).GetField("okBtn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Game.Find<GeneralPopupView>());
            ok.OnPointerClick(null);
        }

        /// <summary>
        /// Parses the recorded body of the request at path as JSON and returns one top-level string
        /// property. A missing property or a non-string value throws in System.Text.Json, and that
        /// fails the test.
        /// </summary>
        static string Field(string path, string name)
        {
            return System.Text.Json.JsonDocument.Parse(Game.Request(path).Body).RootElement.GetProperty(name).GetString();
        }

        [Fact]
        public void TheLoginChecksMaintenanceLogsInLoadsTheDataAndMovesToMyPage()
        {
            LogIn(BootLogin("login"));

            // The master data is written to the local database off the main thread: frames let real time pass, as the player's do.
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(5); return SceneManager.GetSceneByName("Mypage").isLoaded; }, 2000));
            var requests = Game.Requests();
            var expected = new[] { "api/maintenance/get_maintenance", "api/alice_login", "api/user/get_user_data", "api/mst/check_mst_version",
                "api/mst/get_resource_file_mst_list", "api/life_time/get_life_time", "api/config/get_config" };
            // The Where keeps only the listed paths, Distinct drops repeats and Assert.Equal
            // compares order. Each call must therefore first appear in this order; repeated calls
            // are allowed.
            Assert.Equal(expected, requests.Where(expected.Contains).Distinct());
            Assert.Equal("player1", Field("api/alice_login", "uuid"));
            // The session id comes from the login answer in the "login" data and must be passed on
            // in the user-data request.
            Assert.Equal("example-session", Field("api/user/get_user_data", "sessionId"));

            // A scene button of the home screen, pressed as the player presses it, reaches the home screen's controller.
            Assert.IsType<Alice.Controller.MyPage.MyPageController>(Alice.Controller.Common.BaseController.Instance);
            var option = new GameObject("OptionButton").AddComponent<Alice.View.Common.TransitionSceneButton>();
            option.SetSceneName("Option");
            option.OnPointerClick(null);
            // Both conditions are required: Option loaded and Mypage unloaded means the scene was
            // replaced, not added beside Mypage.
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("Option").isLoaded && !SceneManager.GetSceneByName("Mypage").isLoaded, 300));
            Assert.IsType<Alice.Controller.Option.OptionController>(Alice.Controller.Common.BaseController.Instance);
        }

        /// <summary>From the title, opens the transfer scene's input popup with an id and password typed in, and presses its confirm button.</summary>
        static TransferInputPopupParts ConfirmTransfer(string data)
        {
            BootLogin(data);
            SceneManager.LoadScene("TransferInput");
            Assert.True(Game.RunUntil(() => Game.Find<TransferInputController>() != null));
            var transfer = Game.Find<TransferInputController>();
            // The popups are registered under the names OnShowPopup and the confirm handler look
            // them up by. The result popup is needed to show the server's answer.
            Game.AddPagePopup<TransferInputPopupParts>(transfer, "TransferInputPopup");
            Game.AddPagePopup<GeneralPopupView>(transfer, "TransferResultPopup");
            transfer.OnShowPopup<TransferInputPopupParts.InitialData>("TransferInputPopup", null);
            Assert.True(Game.RunUntil(() => Game.Find<TransferInputPopupParts>() != null));
            var popup = Game.Find<TransferInputPopupParts>();
            var fields = popup.GetComponentsInChildren<InputField>(true);
            fields.First(f => f.name == "transferIdInputField").text = "player0001";
            fields.First(f => f.name == "transferPassInputField").text = "secret0001";

            transfer.OnIdPasswordConfirmClick(popup);
            // Waits for the transfer request to be sent, then runs 30 more frames so its answer is
            // handled and shown before callers check the screen.
            Assert.True(Game.RunUntil(() => Game.Request("api/transfer/execute_transfer_id") != null, 300));
            Game.RunUntil(() => false, 30);
            return popup;
        }

        [Fact]
        public void TheTransferSendsTheIdAndPasswordAndShowsTheAnswer()
        {
            ConfirmTransfer("transfer");

            // The raw body is matched as a string, so both the nesting under payload and the order
            // of the two fields matter.
            Assert.Contains("\"payload\":{\"transferId\":\"player0001\",\"password\":\"secret0001\"}", Game.Request("api/transfer/execute_transfer_id").Body);
            var result = Game.Find<GeneralPopupView>();
            Assert.Equal("Transfer complete.", result.GetComponentsInChildren<Text>(true).First(t => t.name == "messageText").text);
        }

        [Fact]
        public void AForbiddenIdRefusedByTheServerIsShownBesideTheIdField()
        {
            var popup = ConfirmTransfer("transfer-forbidden");

            // The last message is the one reported; a forbidden word stays in the input popup.
            var error = popup.GetComponentsInChildren<Text>(true).First(t => t.name == "transferIdInputErrorText");
            Assert.Equal("This ID cannot be used.", error.text);
            Assert.True(error.enabled);
            // No general popup is open: the refusal is shown only in the input popup.
            Assert.Null(Game.Find<GeneralPopupView>());
        }

        [Fact]
        public void AnEmptyTransferIdIsShownAsAnErrorAndNothingIsSent()
        {
            var login = BootLogin("login");
            // The transfer input popup is open (its labels reset on enable) when its confirm button is pressed.
            var popup = Object.Instantiate(Resources.Load<GameObject>("TransferInputPopup")).GetComponent<TransferInputPopupParts>();
            Game.RunUntil(() => false, 2);
            // Any request sent by the confirm would raise this count above the one checked at the
            // end.
            int before = Game.Requests().Length;

            login.OnIdPasswordConfirmClick(popup);
            Game.RunUntil(() => false, 10);

            var error = popup.GetComponentsInChildren<Text>(true).First(t => t.name == "transferIdInputErrorText");
            Assert.Equal("請輸入ID。", error.text);
            Assert.True(error.enabled);
            Assert.Equal(before, Game.Requests().Length);
        }

        [Fact]
        public void ResettingTheAccountLogsInAgainWithoutLoadingTheGameData()
        {
            var login = BootLogin("login");
            // The key is set so the test can check that the reset removes it.
            PlayerPrefs.SetString("debug_uuid", "player1");

            login.OnResetAccount();

            Assert.True(Game.RunUntil(() => Game.Request("api/user/get_user_data") != null, 300));
            Game.RunUntil(() => false, 30);
            Assert.False(PlayerPrefs.HasKey("debug_uuid"));
            Assert.Contains("api/alice_login", Game.Requests());
            // No master-data version check and no Mypage load: the reset logs in again but stops
            // before loading the game data.
            Assert.DoesNotContain("api/mst/check_mst_version", Game.Requests());
            Assert.False(SceneManager.GetSceneByName("Mypage").isLoaded);
        }

        [Fact]
        public void TheHostSelectorClearsTheCacheShowsTheUuidAndSavesTheChosenHost()
        {
            var login = BootLogin("login");
            // The scene's root holds the host selector's controller beside the login's, disabled.
            login.gameObject.AddComponent<LoginHostSelectorController>().enabled = false;
            PlayerPrefs.SetString("debug_uuid", "player1");
            // The uuid field shown by the selector is checked after debug_uuid is deleted, so it
            // must come from TelvonexUserInfo.UUID.
            Aries.Http.TelvonexUserInfo.UUID = "player1";

            login.OnSelectHost();
            Game.RunUntil(() => false, 5);

            Assert.IsType<LoginHostSelectorController>(Alice.Controller.Common.BaseController.Instance);
            Assert.False(PlayerPrefs.HasKey("debug_uuid"));
            var main = Alice.View.Login.LoginHostSelectorMainView.Instance;
            Assert.Equal("player1", main.GetUuid());

            // The chosen host: the stand-in's other net config.
            string host = System.Environment.GetEnvironmentVariable(Alice.Config.EnvironmentDefineDevelopment.GameServerSetting) + "dev/netconfig.json";
            main.SetSelectedUrl(host);
            Game.Find<LoginHostSelectorController>().OnSaveHostSelect();
            // The saved list holds exactly the one chosen host.
            Assert.Equal(new[] { host }, LoginHostSelectorController.netConfigUrlArr);
            // A different LoginMenuController instance means the title was loaded again.
            Assert.True(Game.RunUntil(() => Game.Find<LoginMenuController>() != login, 300));
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("dev/netconfig.json")));

            // The new title asks the saved host (its game-server line is the stand-in's dev/ path) for the maintenance check and the login.
            LogIn(Assert.IsType<LoginMenuController>(Alice.Controller.Common.BaseController.Instance));
            // LogIn returns only after the maintenance check, so this request is already recorded.
            // The login request is sent later and is waited for.
            Assert.Contains("dev/api/maintenance/get_maintenance", Game.Requests());
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("dev/api/alice_login"), 300));
        }

        [Fact]
        public void ResettingTheHostForgetsTheSavedIdAndHostAndQuits()
        {
            var login = BootLogin("login");
            login.gameObject.AddComponent<LoginHostSelectorController>().enabled = false;
            login.OnSelectHost();
            PlayerPrefs.SetString("debug_uuid", "player1");
            // The saved host key is also set, so the reset can be checked to remove both keys.
            PlayerPrefs.SetString("debug_domain", "https://host.example/");

            Game.Find<LoginHostSelectorController>().OnResetHostSelect();

            Assert.False(PlayerPrefs.HasKey("debug_uuid"));
            Assert.False(PlayerPrefs.HasKey("debug_domain"));
            // The reset ends by asking the player to quit, which StandInPlayer records.
            Assert.True(StandInPlayer.QuitRequested);
        }

        [Fact]
        public void CacheClearEmptiesTheSavedDataAndReturnsToTheTop()
        {
            var login = BootLogin("login");
            PlayerPrefs.SetString("debug_uuid", "player1");
            login.OnCacheClearButtonClick();
            Game.RunUntil(() => false, 30);
            var popup = Game.Find<Alice.View.Common.CacheClearPopupView>();
            // The confirmation text is matched by its opening only.
            Assert.Contains(popup.GetComponentsInChildren<Text>(true), t => t.text.StartsWith("要刪除暫存檔嗎"));

            // The prefs are checked right after the confirm with no frames run, so the deletion
            // happens during the call.
            login.OnCacheClearConfirmButtonClick(popup);

            Assert.False(PlayerPrefs.HasKey("debug_uuid"));
            Assert.Contains(popup.GetComponentsInChildren<Text>(true), t => t.text.StartsWith("已刪除暫存檔"));
            // Returning to the top loads a new title controller.
            login.OnReturnToTopButtonClick(popup);
            Assert.True(Game.RunUntil(() => Game.Find<LoginMenuController>() != login, 300));
        }

        [Fact]
        public void ALoginTheServerRefusesShowsTheErrorCodeAndStopsTheLoading()
        {
            LogIn(BootLogin("login-refused"));

            // The refusal comes after maintenance and the login request, so this waits longer than
            // the other popup waits.
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null, 600));
            Game.RunUntil(() => false, 30);
            var texts = Game.Find<Alice.View.Common.Popup.GeneralPopupView>().GetComponentsInChildren<Text>(true).Select(t => t.text);
            // The popup text must contain both the general error message and the server's error
            // code in parentheses.
            Assert.Contains(texts, t => t.Contains("發生預期外錯誤") && t.Contains("(1234)"));
            Assert.Contains("api/alice_login", Game.Requests());
            Assert.DoesNotContain("api/user/get_user_data", Game.Requests());
        }

        [Fact]
        public void AKeywordListThatCannotBeDownloadedIsAskedForAgainAtTheNextLogin()
        {
            var title = BootLogin("login-keywords-unreachable");
            // The player logged in before: the resource hash list of the server's version is kept, so only the keyword list is fetched from the unreachable line.
            PlayerPrefs.SetString("HASHLIST_VERSION", "1");
            System.IO.File.WriteAllText(AG.Protocol.AGABResList.GetSavePath(), "{}");
            LogIn(title);
            Assert.True(Game.RunUntil(() => Game.Find<GeneralPopupView>() != null, 600));
            // OK on the failure popup returns to a new title, which the next line waits for.
            PressOk();
            Assert.True(Game.RunUntil(() => Game.Find<LoginMenuController>() != title, 300));

            // The next login gets as far as the keyword list again, and its failure is shown again.
            LogIn(Game.Find<LoginMenuController>());
            Assert.True(Game.RunUntil(() => Game.Find<GeneralPopupView>() != null, 600));
            Assert.Contains(Game.Find<GeneralPopupView>().GetComponentsInChildren<Text>(true), t => t.text.StartsWith("連接伺服器失敗"));
        }

        [Fact]
        public void AMaintenanceCheckTheServerRefusesShowsTheErrorCodeAndLeavesTheLoginButtonOff()
        {
            var login = BootLogin("maintenance-refused");
            // Only the logo's end is entered. Pressing login comes after the refused check.
            StandInPlayer.EnterState<Alice.Controller.Common.ControllerFsm>(login, "CompanyLogoEnd");
            Assert.True(Game.RunUntil(() => Game.Find<GeneralPopupView>() != null, 300));
            Game.RunUntil(() => false, 30);
            Assert.Contains(Game.Find<GeneralPopupView>().GetComponentsInChildren<Text>(true), t => t.text.Contains("(1234)"));

            login.transform.Find("accountInput").GetComponent<InputField>().text = "player1";
            login.OnClickLoginBth();
            Game.RunUntil(() => false, 30);
            // After 30 frames no login request was sent: the refused check leaves login off.
            Assert.DoesNotContain("api/alice_login", Game.Requests());
        }

        [Fact]
        public void AMaintenanceCheckThatFailsShowsTheReasonAndChecksAgainOnOk()
        {
            var login = BootLogin("maintenance-failed");
            StandInPlayer.EnterState<Alice.Controller.Common.ControllerFsm>(login, "CompanyLogoEnd");
            Assert.True(Game.RunUntil(() => Game.Find<GeneralPopupView>() != null, 300));
            Game.RunUntil(() => false, 30);
            Assert.Contains(Game.Find<GeneralPopupView>().GetComponentsInChildren<Text>(true), t => t.text == "the maintenance check failed");
            // A failed check leaves the flag false, so a login pressed now would send nothing.
            Assert.False(LoginMenuController.checkedMaintenance);

            // The server answers the next check, which OK asks for.
            Game.Server.DataFolder = Game.Data("login");
            PressOk();
            Assert.True(Game.RunUntil(() => LoginMenuController.checkedMaintenance, 300));
            // Exactly two checks were sent: the failed one and the one that OK asked for.
            Assert.Equal(2, Game.Requests().Count(r => r == "api/maintenance/get_maintenance"));
        }
    }
}
