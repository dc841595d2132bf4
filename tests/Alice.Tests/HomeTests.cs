using System;
using System.Linq;
using Alice.Net.Http.Config;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    /// <summary>
    /// Because Game.Requests counts only from the latest boot, counts such as "get_present_data
    /// twice" include the scene's own first load along with the reload that follows an action.
    /// </summary>
    public class HomeTests
    {
        /// <summary>What the login leaves behind (API setup, stored config), then the scene loaded as a transition does.</summary>
        static void Open(string scene, string data, Action masters = null, Action sceneAsset = null)
        {
            // The boot marks where Game.Requests starts counting, so the config and tutorial reads
            // below count as requests of this test too.
            Game.BootAfterLogin(data);
            bool configured = false;
            // Each read is awaited before the next step, so the scene starts with the stored data
            // the login would have left; if RunUntil hits its frame limit (600 by default) and
            // returns false, the test fails here rather than later inside the scene.
            ConfigApi.GetConfig(res => configured = true);
            Assert.True(Game.RunUntil(() => configured));
            bool tutorialRead = false;
            Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(res => tutorialRead = true);
            Assert.True(Game.RunUntil(() => tutorialRead));
            // The level table, as the master data download leaves it.
            global::RenvaNix.Core.Local.Rdb.Instance.LocalInsertData<Alice.Data.Mst.UserLevelupMstRecord>(new Alice.Data.Mst.UserLevelupMstRecord { level = 12, levelupExp = 100 });
            // Masters run before the load so the scene's start-up already finds their rows in the
            // local database.
            masters?.Invoke();
            SceneManager.LoadScene(scene);
            // One frame lets the load finish, so sceneAsset can find the scene's objects before
            // any Start has used them.
            StandInPlayer.Frame();
            // The scene is loaded at the end of the frame; its Start runs in the next one.
            sceneAsset?.Invoke();
        }

        /// <summary>
        /// Item 1 and card 1, which the present box and shop answers refer to by id.
        /// </summary>
        static void ItemAndCardMasters()
        {
            global::RenvaNix.Core.Local.Rdb.Instance.LocalInsertData<Alice.Data.Mst.ItemMstRecord>(new Alice.Data.Mst.ItemMstRecord { itemMstId = 1, name = "Potion" });
            global::RenvaNix.Core.Local.Rdb.Instance.LocalInsertData<Alice.Data.Mst.CardMstRecord>(new Alice.Data.Mst.CardMstRecord { cardMstId = 1, name = "Card" });
        }

        /// <summary>
        /// The path is relative to the parent and may be nested with '/'; a missing child or a
        /// child with no Text throws, and an empty string means the view has not been filled yet.
        /// </summary>
        static string TextOf(Component parent, string path)
        {
            return parent.transform.Find(path).GetComponent<UnityEngine.UI.Text>().text;
        }

        /// <summary>
        /// The rank text is filled only after the server answers, so the test waits for it before
        /// reading the other counters; the money is shown with a thousands separator, so 12345
        /// reads "12,345".
        /// </summary>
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

        /// <summary>
        /// The test waits for the parts to fill, so that the controller's start-up is over before
        /// the profile button handler runs.
        /// </summary>
        [Fact]
        public void MyPageProfileButtonMovesToTheProfileScene()
        {
            Open("Mypage", "home");
            var parts = Game.Find<Alice.View.MyPage.MyPageParts>();
            Assert.True(Game.RunUntil(() => TextOf(parts, "userRankValueText") != ""));
            Game.Find<Alice.Controller.MyPage.MyPageController>().OnProfileButtonClicked();
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("ProfileTop").isLoaded));
        }

        /// <summary>
        /// A pager of "1/1" means the answer fits on one page; claiming present 7 sends its id in
        /// an array and then reloads the list, which makes the second get_present_data.
        /// </summary>
        [Fact]
        public void PresentBoxListsThePresentsAndReceivesOne()
        {
            Open("PresentBox", "presentbox", ItemAndCardMasters);
            var pager = Game.Find<Alice.View.PresentBox.PresentBoxPagerView>();
            Assert.True(Game.RunUntil(() => TextOf(pager, "pagerText") != ""));
            Assert.Equal("1/1", TextOf(pager, "pagerText"));

            Game.Find<Alice.Controller.PresentBox.PresentBoxController>().OnReceivePresentButtonClick(new[] { 7 }, false);
            Assert.True(Game.RunUntil(() => Game.Requests().Count(r => r == "api/present/get_present_data") == 2));
            Assert.Contains("\"payload\":{\"presentDataId\":[7]}", Game.Request("api/present/gain_present").Body);
        }

        /// <summary>
        /// The two clicks come in the same frame, before the first claim answers: the list still
        /// reloads once (two get_present_data in all) while gain_present is sent only once.
        /// </summary>
        [Fact]
        public void PresentBoxSendsOneClaimWhileOneIsInFlight()
        {
            Open("PresentBox", "presentbox", ItemAndCardMasters);
            var pager = Game.Find<Alice.View.PresentBox.PresentBoxPagerView>();
            Assert.True(Game.RunUntil(() => TextOf(pager, "pagerText") != ""));

            var box = Game.Find<Alice.Controller.PresentBox.PresentBoxController>();
            box.OnReceivePresentButtonClick(new[] { 7 }, false);
            box.OnReceivePresentButtonClick(new[] { 7 }, false);
            Assert.True(Game.RunUntil(() => Game.Requests().Count(r => r == "api/present/get_present_data") == 2));
            Assert.Single(Game.Requests(), r => r == "api/present/gain_present");
        }

        /// <summary>
        /// The card data request is the sign that the top has finished its start-up; the ten frames
        /// let it settle before the button handler runs.
        /// </summary>
        [Fact]
        public void ItemShopTopItemButtonMovesToTheShopMain()
        {
            Open("ItemShopTop", "shop", ShopMasters);
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("api/card_info/get_card_data_by_user_id")));
            StandInPlayer.RunFrames(10);
            Game.Find<Alice.Controller.Shop.ItemShopTopController>().OnTransitionItemShop(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ItemBuy);
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("ItemShopMain").isLoaded));
            // The shop main takes the top's data; without it, it would send the player back to the top.
            StandInPlayer.RunFrames(60);
            // After 60 frames the main scene must still be active and the top unloaded.
            Assert.Equal("ItemShopMain", SceneManager.GetActiveScene().name);
            Assert.False(SceneManager.GetSceneByName("ItemShopTop").isLoaded);
        }

        [Fact]
        public void PresentHistoryLeavesOutClaimsOlderThanTwoWeeks()
        {
            Open("PresentBox", "presentbox", ItemAndCardMasters);
            var pager = Game.Find<Alice.View.PresentBox.PresentBoxPagerView>();
            Assert.True(Game.RunUntil(() => TextOf(pager, "pagerText") != ""));

            Game.Find<Alice.Controller.PresentBox.PresentBoxController>().OnHistoryTransitionButtonClick();
            Assert.True(Game.RunUntil(() => Game.Find<Alice.Controller.Common.PresentHistoryController>() != null && SceneManager.GetActiveScene().name == "PresentHistory"));
            var list = Game.Find<Alice.View.PresentBox.PresentHistoryListView>();
            Assert.True(Game.RunUntil(() => list.transform.Find("emptyMessageObject").gameObject.activeSelf));
        }
            /// <summary>
            /// Item 1 with a sale window from 2000 to 2100, so the item counts as current whenever
            /// the test runs.
            /// </summary>
            static void ItemMasters()
        {
            global::RenvaNix.Core.Local.Rdb.Instance.LocalInsertData<Alice.Data.Mst.ItemMstRecord>(new Alice.Data.Mst.ItemMstRecord { itemMstId = 1, name = "Potion", startTime = new DateTime(2000, 1, 1), endTime = new DateTime(2100, 1, 1) });
        }

        /// <summary>
        /// Shop row 1 costs 100 in the Coin payment type, and its detail row puts three of object 1
        /// in the set.
        /// </summary>
        static void ShopMasters()
        {
            ItemAndCardMasters();
            var rdb = global::RenvaNix.Core.Local.Rdb.Instance;
            rdb.LocalInsertData<Alice.Data.Mst.ItemShopMstRecord>(new Alice.Data.Mst.ItemShopMstRecord { itemShopMstId = 1, name = "Potion set", price = 100, paymentType = Alice.Model.Shop.ItemShopMstModel.PaymentType.Coin, startTime = new DateTime(2000, 1, 1), endTime = new DateTime(2100, 1, 1) });
            rdb.LocalInsertData<Alice.Data.Mst.ItemShopDetailMstRecord>(new Alice.Data.Mst.ItemShopDetailMstRecord { itemShopMstId = 1, objectType = 1, objectId = 1, quantity = 3 });
        }

        /// <summary>Opens the shop top, then the given page of it, as its buttons do.</summary>
        static void OpenShopPage(string data, Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType page, string scene, Action masters = null)
        {
            Open("ItemShopTop", data, masters ?? ShopMasters);
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("api/card_info/get_card_data_by_user_id")));
            StandInPlayer.RunFrames(10);
            Game.Find<Alice.Controller.Shop.ItemShopTopController>().OnTransitionItemShop(page);
            Assert.True(Game.RunUntil(() => SceneManager.GetActiveScene().name == scene && !SceneManager.GetSceneByName("ItemShopTop").isLoaded));
            StandInPlayer.RunFrames(30);
        }

        [Fact]
        public void ShopMainBuysTheChosenCountWithCrystals()
        {
            // The shop-buy data gives a balance of 250, which the popup shows before any count is
            // chosen.
            OpenShopPage("shop-buy", Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ItemBuy, "ItemShopMain");
            var main = Game.Find<Alice.Controller.Shop.ItemShopMainController>();
            // The buy popup is registered under its prefab name, so the controller can open it by
            // that name.
            Game.AddPagePopup<Alice.View.Shop.ItemShopMainBuyPopupView>(main, "ItemShopMainBuyPopup");
            main.OnShowItemShopMainBuyPopup(null, 1, "");
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Shop.ItemShopMainBuyPopupView>() != null));
            var popup = Game.Find<Alice.View.Shop.ItemShopMainBuyPopupView>();
            Assert.Equal("250", TextOf(popup, "beforeBuyCrystalCountText"));
            // Three presses are made: with a price of 100, the first two take the count to 2 (200
            // of 250); the third would need 300, so the count stays at 2 and 250 − 200 = 50
            // remains.
            popup.PlusBuy();
            popup.PlusBuy();
            popup.PlusBuy();
            // 250 crystals pay for two at 100.
            Assert.Equal("2", TextOf(popup, "inputNumbertext"));
            Assert.Equal("50", TextOf(popup, "afterBuyCrystalCountText"));

            // Confirming sends buy_item with the chosen count; the success message names the shop
            // row.
            main.OnShowItemShopMainBuyConfirmationPopup(popup);
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            Assert.Equal("已購買Potion set。\n將道具送至禮物箱了。", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
            Assert.Contains("\"payload\":{\"itemShopMstId\":1,\"num\":2}", Game.Request("api/shop/buy_item").Body);
            // The buy popup opened again counts from the server's new balance.
            main.OnShowItemShopMainBuyPopup(null, 1, "");
            Assert.True(Game.RunUntil(() => TextOf(Game.Find<Alice.View.Shop.ItemShopMainBuyPopupView>(), "beforeBuyCrystalCountText") == "50"));
        }

        [Fact]
        public void ShopMainLeavesOutAnItemPastItsSalePeriod()
        {
            // Two rows are given: row 1's sale ended in 2001 and row 2 runs to 2100, so only row 2
            // should be listed.
            OpenShopPage("shop-buy", Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ItemBuy, "ItemShopMain", () =>
            {
                ItemAndCardMasters();
                Game.Master(new Alice.Data.Mst.ItemShopMstRecord { itemShopMstId = 1, name = "Old set", saleType = Alice.Model.Shop.ItemShopMstModel.SaleType.Normal, paymentType = Alice.Model.Shop.ItemShopMstModel.PaymentType.Coin, startTime = new DateTime(2000, 1, 1), endTime = new DateTime(2001, 1, 1) });
                Game.Master(new Alice.Data.Mst.ItemShopMstRecord { itemShopMstId = 2, name = "Potion set", saleType = Alice.Model.Shop.ItemShopMstModel.SaleType.Normal, paymentType = Alice.Model.Shop.ItemShopMstModel.PaymentType.Coin, startTime = new DateTime(2000, 1, 1), endTime = new DateTime(2100, 1, 1) });
            });
            // Inactive parts are included, and parts whose name text is still empty are dropped,
            // so unused list cells do not count.
            Func<string[]> names = () => UnityEngine.Object.FindObjectsOfType<Alice.View.Shop.ItemShopPartView>(true).Select(p => TextOf(p, "itemShopNameText")).Where(n => n != "").ToArray();
            Assert.True(Game.RunUntil(() => names().Length > 0));
            Assert.Equal(new[] { "Potion set" }, names());
        }

        [Fact]
        public void ExpansionShowsTheLimitsAndBuysTenMoreWeaponSlots()
        {
            // The weapon slots show a limit of 100 and a price of 50 for the next expansion.
            OpenShopPage("expansion", Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ExtensionBuy, "ItemShopExpand");
            var weapon = Game.Find<Alice.View.Shop.ItemShopExtensionView>().WeaponExtensionParts;
            Assert.EndsWith("/100", TextOf(weapon, "currentExtensionText"));
            Assert.Equal("50", TextOf(weapon, "priceText"));

            bool done = false;
            // A weapon expansion is sent as type 1; the callback runs once it completes, and the
            // limit then reads 110, ten more than before.
            Game.Find<Alice.Controller.Shop.ItemShopExpandController>().OnItemShopTopExtentionButtonClick(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.WeaponExtension, () => done = true);
            Assert.True(Game.RunUntil(() => done));
            Assert.Contains("\"payload\":{\"type\":1}", Game.Request("api/shop/expand_max_card_num").Body);
            Assert.EndsWith("/110", TextOf(weapon, "currentExtensionText"));
        }

        [Fact]
        public void ExpansionTheServerRefusesLiftsTheMaskWithoutTheCompletedMessage()
        {
            // The expansion-refused data makes the server turn the expansion down.
            OpenShopPage("expansion-refused", Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ExtensionBuy, "ItemShopExpand");
            bool done = false;
            Game.Find<Alice.Controller.Shop.ItemShopExpandController>().OnItemShopTopExtentionButtonClick(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.WeaponExtension, () => done = true);
            // The request is seen first, so the mask check below happens after the refusal and
            // does not pass on the mask-free state from before the click.
            Assert.True(Game.RunUntil(() => Game.Request("api/shop/expand_max_card_num") != null));
            Assert.True(Game.RunUntil(() => !Alice.View.Common.EventMaskCanvas.Instance.CheckIsMask()));
            // The completion callback is not called when the server refuses.
            Assert.False(done);
        }

        [Fact]
        public void ExpansionAtTheCapOffersNoPurchase()
        {
            OpenShopPage("expansion", Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ExtensionBuy, "ItemShopExpand");
            // The expansion data holds the other slots at their cap, so asking for that popup
            // shows the general message, and the extension popup is not opened.
            Game.Find<Alice.Controller.Shop.ItemShopExpandController>().OnShowItemShopTopExtentionPopup(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.OtherExtension);
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            Assert.Equal("無法再繼續擴張。", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
            Assert.Null(Game.Find<Alice.View.Shop.ItemShopTopExtensionPopupView>());
        }

        [Fact]
        public void CrystalHistoryShowsTheBalanceButNoPurchaseLog()
        {
            // The user data read goes in the masters slot so that it lands before the scene loads,
            // as the login would leave it.
            Open("ItemShopCrystalHistory", "crystal-history", () =>
            {
                // The login leaves the user's data stored.
                bool read = false;
                Alice.Net.Http.User.UserApi.GetUserData(res => read = true);
                Assert.True(Game.RunUntil(() => read));
            });
            var view = Game.Find<Alice.View.Shop.ItemShopCrystalHistoryListView>();
            Assert.True(Game.RunUntil(() => TextOf(view, "coinBalanceText") != ""));
            // The paid balance is shown with a thousands separator (1250 reads "1,250") and the
            // free balance apart from it.
            Assert.Equal("1,250", TextOf(view, "coinBalanceText"));
            Assert.Equal("30", TextOf(view, "freeCoinBalanceText"));
            // The payment library of this build keeps no transaction history: the log query fails and no row is listed.
            StandInPlayer.RunFrames(30);
            // The cell count is read after 30 frames, so the failed log query has had time to come
            // back.
            Assert.Equal(0, view.GetNumberOfCells(null));
        }

        /// <summary>
        /// Mission 101 (unique id 10, type 1) needs 3 to clear and rewards one of object 1; title
        /// row 1 is active over the same 2000–2100 window.
        /// </summary>
        static void MissionMasters()
        {
            ItemAndCardMasters();
            var rdb = global::RenvaNix.Core.Local.Rdb.Instance;
            rdb.LocalInsertData<Alice.Data.Mst.MissionMstRecord>(new Alice.Data.Mst.MissionMstRecord { missionMstId = 101, missionUniqueId = 10, missionType = 1, title = "Clear 3 quests", conditionsCount = 3, objectType = 1, objectId = 1, num = 1, activeView = 1, startTime = new DateTime(2000, 1, 1), endTime = new DateTime(2100, 1, 1) });
            rdb.LocalInsertData<Alice.Data.Mst.MissionTitleMstRecord>(new Alice.Data.Mst.MissionTitleMstRecord { missionTitleMstId = 1, title = "Event", startTime = new DateTime(2000, 1, 1), endTime = new DateTime(2100, 1, 1) });
        }

        /// <summary>What the MissionTop scene asset holds beyond its serialized placeholders: a tab and a scroll view per tab, and the navigator talk part.</summary>
        static void MissionSceneAsset()
        {
            // The navigator talk extension is added here, as the scene asset holds it.
            var controller = Game.Find<Alice.Controller.Common.MissionTopController>();
            controller.gameObject.AddComponent<Alice.Controller.Common.NavigatorTalkControllerExtension>();
            var manager = Game.Find<Alice.View.Mission.MissionScrollViewManager>();
            // Each tab's scroll view comes from a prefab named after its type and is parented to
            // the manager with its local layout kept (worldPositionStays false).
            Alice.View.Mission.MissionScrollView Tab<T>() where T : Alice.View.Mission.MissionScrollView
            {
                var view = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(typeof(T).Name)).GetComponent<T>();
                view.transform.SetParent(manager.transform, false);
                return view;
            }
            // The order sets the tab index: 0 normal, 1 daily, 2 event.
            var tabs = new[] { Tab<Alice.View.Mission.MissionScrollView>(), Tab<Alice.View.Mission.DailyMissionScrollView>(), Tab<Alice.View.Mission.EventMissionScrollView>() };
            const System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(Alice.View.Mission.MissionScrollViewManager).GetField("missionScrollViews", field).SetValue(manager, tabs);
            var tabViews = new Alice.View.Mission.MissionTabView[3];
            // Each tab view gets the tab type with the same number as its index, so tab i pairs
            // with scroll view i above.
            for (int i = 0; i < 3; i++)
            {
                tabViews[i] = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("MissionTabView")).GetComponent<Alice.View.Mission.MissionTabView>();
                typeof(Alice.View.Mission.MissionTabView).GetField("missionTabType", field).SetValue(tabViews[i], (Alice.View.Mission.MissionTabManagerView.MissionTabType)i);
            }
            typeof(Alice.View.Mission.MissionTabManagerView).GetField("missionTabViews", field).SetValue(Game.Find<Alice.View.Mission.MissionTabManagerView>(), tabViews);
        }

        [Fact]
        public void MissionsListTheMissionAndReceiveItsReward()
        {
            Open("MissionTop", "missions", MissionMasters, MissionSceneAsset);
            // Inactive items are searched too, since the list may hold the row before it is shown.
            Assert.True(Game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<Alice.View.Mission.MissionItemView>(true).Any(v => TextOf(v, "missionTitleValueText") == "Clear 3 quests")));

            // Claiming mission 101's reward sends its id as distributeMstId, then reloads the
            // missions, which makes the second get_mission_data.
            Game.Find<Alice.Controller.Common.MissionTopController>().OnMissionGetOneRewardClick(101);
            Assert.True(Game.RunUntil(() => Game.Requests().Count(r => r == "api/mission/get_mission_data") == 2));
            Assert.Contains("\"payload\":{\"distributeMstId\":[101]}", Game.Request("api/mission/get_mission_reward").Body);
        }

        [Fact]
        public void EventMissionsListAMissionWhoseTitleIsMissing()
        {
            // Mission 301 is type 3 and points at title row 2; only row 1 exists, so the list must
            // still show the mission without its title row.
            Open("MissionTop", "missions", () =>
            {
                MissionMasters();
                // An event mission whose title row (2) the master data does not hold.
                global::RenvaNix.Core.Local.Rdb.Instance.LocalInsertData<Alice.Data.Mst.MissionMstRecord>(new Alice.Data.Mst.MissionMstRecord { missionMstId = 301, missionUniqueId = 30, missionType = 3, missionTitleMstId = 2, title = "Beat the boss", conditionsCount = 1, objectType = 1, objectId = 1, num = 1, activeView = 1, startTime = new DateTime(2000, 1, 1), endTime = new DateTime(2100, 1, 1) });
            }, MissionSceneAsset);
            // The item must be active as well as holding the text: a listed but hidden row would
            // not pass.
            Assert.True(Game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<Alice.View.Mission.MissionItemView>(true).Any(v => TextOf(v, "missionTitleValueText") == "Beat the boss" && v.gameObject.activeSelf)));
        }

        [Fact]
        public void MyPageShowsTheLoginBonusThenTheAnnouncement()
        {
            // The registered prefab is kept so the wait below can skip it and find the shown
            // instance.
            Alice.View.MyPage.NormalLoginBonusPopup prefab = null;
            Open("Mypage", "login-bonus", () =>
            {
                var rdb = global::RenvaNix.Core.Local.Rdb.Instance;
                rdb.LocalInsertData<Alice.Data.Mst.LoginBonusMstRecord>(new Alice.Data.Mst.LoginBonusMstRecord { loginBonusMstId = 1, title = "Daily bonus", displayType = 1 });
                // A reward row for day 2 gives 1000 of object type 5, shown as "1,000" with its
                // unit; the total login count of 5 comes from the login-bonus data's answer.
                rdb.LocalInsertData<Alice.Data.Mst.LoginBonusRewardMstRecord>(new Alice.Data.Mst.LoginBonusRewardMstRecord { loginBonusRewardMstId = 1, loginBonusMstId = 1, dayCount = 2, objectType1 = 5, num1 = 1000 });
            }, () =>
            {
                // The scene asset holds the bonus popup, and its popups sit in a canvas.
                var page = Game.Find<Alice.Controller.MyPage.MyPageController>();
                prefab = Game.AddPagePopup<Alice.View.MyPage.NormalLoginBonusPopup>(page, "NormalLoginBonusPopup");
                // The popup list gets a Canvas so its popups have one to sit in.
                page.GetComponentInChildren<Alice.View.Common.PopupList>().gameObject.AddComponent<Canvas>();
            });
            Alice.View.MyPage.NormalLoginBonusPopup popup = null;
            Assert.True(Game.RunUntil(() => (popup = UnityEngine.Object.FindObjectsOfType<Alice.View.MyPage.NormalLoginBonusPopup>().FirstOrDefault(p => p != prefab)) != null));
            Assert.Equal("Daily bonus", TextOf(popup, "normalNameText"));
            Assert.Equal("1,000金幣", TextOf(popup, "normalTodayBonusText"));
            Assert.Equal("累計登入第　5日", TextOf(popup, "normalTotalCountText"));
            // While the bonus is open, the announcement web view has not been shown yet.
            Assert.Null(Game.Find<Alice.View.WebView.WebViewPopupParts>());

            // Closing the bonus lets the start-up go on to the announcement page.
            Game.Find<Alice.Controller.MyPage.MyPageController>().OnHideLoginBonusPopup(popup);
            Assert.True(Game.RunUntil(() => Game.Find<Aries.AriesUniWebView.UniWebViewEx>() != null));
            // The announcement opens in a web view whose URL ends with the announce path.
            Assert.EndsWith("/web/announce", Game.Find<Aries.AriesUniWebView.UniWebViewEx>().url);
        }

        [Fact]
        public void MainMenuCrystalButtonAsksForTheCurrencyBeforeOpeningTheCrystalShop()
        {
            SELVARIA.Controller.AGSelectCurrencyPopupView prefab = null;
            // The currency selection popup is registered on the main menu, as the scene asset
            // holds it.
            Open("MainMenu", "crystals", null, () => prefab = Game.AddPagePopup<SELVARIA.Controller.AGSelectCurrencyPopupView>(Game.Find<Alice.Controller.MainMenuController.MainMenuController>(), "AGSelectCurrencyPopup"));
            StandInPlayer.RunFrames(10);
            var menu = Game.Find<Alice.Controller.MainMenuController.MainMenuController>();
            // The menu's crystal button: a scene-asset transition button naming the crystal scene.
            var button = new GameObject("crystalButton").AddComponent<Alice.View.Common.TransitionSceneButton>();
            button.SetSceneName("ItemShopCrystal");

            // With no stored currency choice, the crystal button opens the selection popup first,
            // and the shop scene is not loaded even after 30 frames.
            PlayerPrefs.DeleteKey("currencyType");
            button.Execute(menu);
            Assert.True(Game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<SELVARIA.Controller.AGSelectCurrencyPopupView>().Any(p => p != prefab)));
            StandInPlayer.RunFrames(30);
            Assert.False(SceneManager.GetSceneByName("AGShop").isLoaded);

            // Once currency type 1 is stored, the same button goes straight to the AGShop scene,
            // which asks for its product list.
            PlayerPrefs.SetInt("currencyType", 1);
            button.Execute(menu);
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("AGShop").isLoaded && Game.Requests().Contains("api/purchase/product_list")));
        }

        [Fact]
        public void MainMenuItemButtonMovesToTheItemList()
        {
            Open("MainMenu", "items", ItemMasters);
            StandInPlayer.RunFrames(10);
            // The menu's item button is a scene-asset transition button naming its scene; it calls this handler.
            Game.Find<Alice.Controller.MainMenuController.MainMenuController>().OnTransitionSceneStart(Alice.Config.AppDefine.SceneType.ItemList);
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("ItemList").isLoaded && Game.Requests().Contains("api/item/get_item_data_list")));
            // The menu scene is unloaded by the transition.
            Assert.False(SceneManager.GetSceneByName("MainMenu").isLoaded);
        }

        [Fact]
        public void TransferSettingPasswordConfirmShowsTheErrorPopupAndLiftsTheMask()
        {
            // The error popup is registered under the name the controller opens it by.
            Open("TransferSetting", "home", null, () => Game.AddPagePopup<Alice.View.Common.Popup.GeneralPopupView>(Game.Find<Alice.Controller.Common.TransferSettingController>(), "TransferSettingErrorPopup"));
            var mask = Alice.View.Common.EventMaskCanvas.Instance;
            // The start-up mask must be lifted before the confirm, or the wait after it could pass
            // on a state left over from before.
            Assert.True(Game.RunUntil(() => !mask.CheckIsMask()));
            var setting = Game.Find<Alice.Controller.Common.TransferSettingController>();
            // The input field is found by name among inactive children too, and filled as the
            // player would type it.
            setting.GetComponentsInChildren<UnityEngine.UI.InputField>(true).First(f => f.name == "transferPassInputField").text = "secret0001";

            setting.OnIdPasswordConfirmClick();

            // The payment SDK's local backend answers with its not-implemented code.
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            // The message ends with the code the local backend returned, in brackets.
            Assert.Equal("登錄失敗。\n請在過一段時間後再次嘗試登錄。\n(-6789)", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
            // The popup lifts every mask, its own once it is open: the screen takes taps again.
            Assert.True(Game.RunUntil(() => !mask.CheckIsMask()));
        }

        [Fact]
        public void ItemListShowsTheHeldItemsAndUsesOne()
        {
            // ItemMasters gives item 1 a current sale window, and the items data lists it as held.
            Open("ItemList", "items", ItemMasters);
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Item.ItemButtonView>() != null));
            var button = Game.Find<Alice.View.Item.ItemButtonView>();
            Assert.Equal("Potion", TextOf(button, "itemNameText"));

            // Using item 1 sends its id with a count of 1, then shows the item's name in the used
            // message.
            Game.Find<Alice.Controller.Item.ItemListController>().OnItemButtonUse(1, null);
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            Assert.Equal("Potion被使用了。", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
            Assert.Contains("\"itemMstId\":1,\"num\":1", Game.Request("api/item/use_item_data").Body);
        }

        [Fact]
        public void CrystalPurchaseCreatesAnOrderButTheUnpaidBillingNeverCompletesIt()
        {
            Open("AGShop", "crystals");
            // The crystal list puts one child per product under productListParent; the crystals
            // data lists two products.
            var products = Game.Find<AG.Controller.AGShopCrystalListView>().transform.Find("productListParent");
            Assert.True(Game.RunUntil(() => products.childCount == 2));
            Assert.Equal("60 crystals", TextOf(products.GetChild(0), "itemShopNameText"));

            var shop = Game.Find<SELVARIA.Controller.AGShop>();
            // The product info is built here rather than read from the list, with shop row 5.
            shop.OnClickProduct(new AG.Net.AGShopItemInfo { coinShopMstId = 5, name = "60 crystals", price = 30 });
            // A few frames let the confirmation open before its OK handler runs.
            StandInPlayer.RunFrames(5);
            shop.OnPurchaseConfirmOkButton(null);
            // The order request carries the product's shop row as coinShopMstId.
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("api/purchase/create_order_android")));
            Assert.Contains("\"payload\":{\"coinShopMstId\":5}", Game.Request("api/purchase/create_order_android").Body);
            // Over 300 frames, no order check is sent and no popup appears, since the billing
            // never reports a payment.
            StandInPlayer.RunFrames(300);
            Assert.DoesNotContain("api/purchase/check_order", Game.Requests());
            Assert.Null(Game.Find<Alice.View.Common.Popup.GeneralPopupView>());
        }

        [Fact]
        public void CrystalProductWithItsLimitUsedUpOpensNoOrder()
        {
            Open("AGShop", "crystals");
            var products = Game.Find<AG.Controller.AGShopCrystalListView>().transform.Find("productListParent");
            Assert.True(Game.RunUntil(() => products.childCount == 2));
            var shop = Game.Find<SELVARIA.Controller.AGShop>();
            // A limit value of "0" means no purchases are left for the product.
            shop.OnClickProduct(new AG.Net.AGShopItemInfo { coinShopMstId = 6, name = "Once only", price = 10, limitValue = "0" });
            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            Assert.Equal("限購商品可購數量已用完", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
            // Waiting 60 frames gives any order request time to show up before checking that none
            // was sent.
            StandInPlayer.RunFrames(60);
            Assert.DoesNotContain("api/purchase/create_order_android", Game.Requests());
        }
    }
}
