/*
 * Tests for the guild and GvG screens, run frame by frame. Each test boots through Open or
 * OpenFromTop with a data name and loads a Unity scene. It then calls controller handlers directly
 * and uses Run to step frames until a condition holds. Assertions read texts in the scene, the
 * request paths Game records and the JSON "payload" of those requests. Hooks passed to
 * Game.WhenLoaded are registered before the matching scene loads, so they can give views the rows
 * and fields the checks need.
 */
using System;
using System.Linq;
using Alice.Controller.Guild;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Alice.Tests
{
    /// <summary>
    /// Each fact calls Game.BootAfterLogin with its own data name and loads its own scene. The
    /// helpers below are static and keep no state of their own.
    /// </summary>
    public class GuildTests
    {
        [Fact]
        public void GuildTopShowsTheOwnGuildFromTheServer()
        {
            // Run's result is ignored here; if "Wonderland" never appears within 600 frames, the
            // asserts below fail instead.
            Open("GuildTop", "guild-top");
            Run(() => Texts().Contains("Wonderland"));

            // Both paths must be in Game.Requests, so opening the top sends the guild-data call
            // and the join-request-list call.
            Assert.Contains("api/guild/guild_data", Game.Requests());
            Assert.Contains("api/guild/user_join_request_list", Game.Requests());
            Assert.Contains("Wonderland", Texts());
            Assert.Contains("Tea at four", Texts());
            // isLoaded shows the page stayed on GuildTop rather than moving elsewhere.
            Assert.True(SceneManager.GetSceneByName("GuildTop").isLoaded);
        }

        [Fact]
        public void HeaderGuildButtonWithNoMiniTutorialsStoredWaitsForTheServersThenOpensTheGuildTop()
        {
            // Unlike Open, this setup does not request mini-tutorial data itself, so the request
            // asserted at the end must come from the header button's flow.
            Game.BootAfterLogin("guild-top");
            // Master rows for guild 7, named Wonderland and flagged as the own guild, give the top
            // page something to show.
            Game.Master(new Alice.Data.Guild.GuildDataRecord { guildDataId = 7, guildName = "Wonderland" });
            Game.Master(new Alice.Data.Guild.GuildOwnDataRecord { isOwnGuild = true });
            bool configured = false;
            Alice.Net.Http.Config.ConfigApi.GetConfig(res => configured = true);
            // The config callback must have fired before the header button is pressed.
            Run(() => configured);
            Alice.Controller.Common.BaseController.Instance.OnHeaderGuildButtonClicked();

            // On failure, the message is every Text in the scene, inactive ones included, joined
            // by " | ".
            Assert.True(Run(() => Texts().Contains("Tea at four")), string.Join(" | ", AllTexts()));
            Assert.Contains("api/tutorial/get_user_mini_tutorial_data", Game.Requests());
        }

        [Fact]
        public void GuildSearchByNameSendsTheNameAndSkipsAnEmptyOne()
        {
            Open("GuildSearch", "guild-search");
            // A condition that never holds makes Run spend all 600 frames. That gives pending
            // responses time to arrive before the controller is used.
            Run(() => false); // the recommended list and the applying guild arrive, the view is built
            var search = Game.Find<GuildSearchController>();

            // An empty name must send nothing. The full 600-frame wait gives any request time to
            // appear before its absence is checked.
            search.OnClickSearchByGuildNameButton("");
            Run(() => false);
            Assert.DoesNotContain("api/guild/guild_search", Game.Requests());

            search.OnClickSearchByGuildNameButton("Hat");
            Run(() => Game.Request("api/guild/guild_search") != null);
            // Payload parses the recorded body and reads its "payload" object, so guildName must
            // be the exact string passed in.
            Assert.Equal("Hat", Payload("api/guild/guild_search").GetProperty("guildName").GetString());
        }

        [Fact]
        public void MemberListShowsTheMembersAndRemovingOneAsksThenSendsItsId()
        {
            Open("GuildTop", "guild-members");
            // The character master row with id 101 goes straight into the local Rdb, the same row
            // OpenFromTop inserts, before any frame of the scene runs.
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.LocalInsertData<Alice.Data.Mst.CharacterMstRecord>(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, resourceName = "chara_101" });
            Run(() => Texts().Contains("Wonderland"));
            Game.Find<GuildTopController>().OnClickGetGuildMemberList();
            // On failure, the message is the output of StandInPlayer.DumpTree.
            Assert.True(Run(() => AllTexts().Contains("Dormouse")), StandInPlayer.DumpTree());

            // Removal is gated. For 600 frames no request may go out, until the confirmation
            // popup's OK is pressed.
            Game.Find<GuildMemberListController>().OnClickRemoveMemberButton(2, "Dormouse");
            Run(() => false);
            Assert.DoesNotContain("api/guild/guild_member_remove", Game.Requests());
            // Confirm waits for a popup whose text equals this string exactly, then presses that
            // popup's first hide button.
            Confirm("要將Dormouse除名嗎？");
            Assert.True(Run(() => Game.Request("api/guild/guild_member_remove") != null));
            // removeUserId carries the first argument, 2, not the name shown in the message.
            Assert.Equal(2, Payload("api/guild/guild_member_remove").GetProperty("removeUserId").GetInt32());
        }

        [Fact]
        public void SettingsSendTheNewNameAndRefuseANameOutsideTheConfiguredLength()
        {
            // OpenFromTop has the keyword filter loaded before the configuration button is
            // pressed.
            OpenFromTop("guild-settings", top => top.OnClickGuildConfigurationButton());
            Assert.True(Run(() => Game.Find<Alice.Controller.Common.GuildConfigurationController>() != null));
            var settings = Game.Find<Alice.Controller.Common.GuildConfigurationController>();
            Run(() => false);
            // The popup is instantiated from Resources and passed in by hand, not opened through
            // the controller.
            var popup = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("BasicConfigurationPopup")).GetComponent<Alice.View.Guild.BasicConfigurationPopupParts>();

            // "T" is one character. The call must put the expected message on screen and send no
            // request.
            settings.OnClickChangeBasicConfigurationButton("T", "Tea at five", new[] { 1 }, popup);
            Run(() => false);
            Assert.Contains("請輸入2個字以上，且在10個字以內。", AllTexts());
            Assert.DoesNotContain("api/guild/set_basic_guild_data", Game.Requests());

            // "Tea Party" has nine characters, and this time the request goes out with that name.
            settings.OnClickChangeBasicConfigurationButton("Tea Party", "Tea at five", new[] { 1 }, popup);
            Assert.True(Run(() => Game.Request("api/guild/set_basic_guild_data") != null));
            Assert.Equal("Tea Party", Payload("api/guild/set_basic_guild_data").GetProperty("guildName").GetString());
            // The new name shows only after the success popup is confirmed.
            Confirm("已變更公會資訊。");
            Assert.True(Run(() => AllTexts().Contains("Tea Party")), string.Join(" | ", AllTexts()));
        }

        [Fact]
        public void SettingsSendANameAsLongAsTheConfiguredMaximumWhole()
        {
            OpenFromTop("guild-settings", top => top.OnClickGuildConfigurationButton());
            Assert.True(Run(() => Game.Find<Alice.Controller.Common.GuildConfigurationController>() != null));
            var settings = Game.Find<Alice.Controller.Common.GuildConfigurationController>();
            Run(() => false);
            // Game.AddPagePopup is called with the same popup name that
            // OnClickShowConfigurationPopup is given on the next line.
            Game.AddPagePopup<Alice.View.Guild.BasicConfigurationPopupParts>(settings, "BasicConfigurationPopup");
            settings.OnClickShowConfigurationPopup("BasicConfigurationPopup");
            Alice.View.Guild.BasicConfigurationPopupParts popup = null;
            // The popup is picked out by guildName already holding the current name "Wonderland",
            // so it is the one the controller filled.
            Assert.True(Run(() => (popup = UnityEngine.Object.FindObjectsOfType<Alice.View.Guild.BasicConfigurationPopupParts>().FirstOrDefault(p => p.guildName == "Wonderland")) != null));

            // The config allows 10 characters; the player types 10 and ends the edit.
            Field<InputField>(popup, "guildNameInputField").text = "MadHatters";
            // GuildNameOnEndEdit runs before popup.guildName is read, so the name sent is whatever
            // the end-edit step left there. The assert expects all ten characters kept.
            popup.GuildNameOnEndEdit();
            settings.OnClickChangeBasicConfigurationButton(popup.guildName, "Tea at five", new[] { 1 }, popup);
            Assert.True(Run(() => Game.Request("api/guild/set_basic_guild_data") != null));
            Assert.Equal("MadHatters", Payload("api/guild/set_basic_guild_data").GetProperty("guildName").GetString());
        }

        [Fact]
        public void TacticsPostsTheWrittenTacticsAndShowsThem()
        {
            OpenFromTop("guild-settings", top => top.OnClickGuildTacticsDescriptionButton());
            Assert.True(Run(() => Game.Find<TacticsDescriptionController>() != null));
            var tactics = Game.Find<TacticsDescriptionController>();
            Run(() => false);

            tactics.OnClickWriteTacticsDescriptionButton("Hold the bridge", new GameObject("posting"));
            // The payload is read only after the text is shown, by which point the request has
            // been recorded.
            Assert.True(Run(() => AllTexts().Contains("Hold the bridge")), string.Join(" | ", AllTexts()));
            Assert.Equal("Hold the bridge", Payload("api/guild/set_guild_tactics").GetProperty("tacticsDescription").GetString());
        }

        [Fact]
        public void TacticsRefuseABannedWordWrittenInsideAngleBrackets()
        {
            OpenFromTop("guild-settings", top => top.OnClickGuildTacticsDescriptionButton());
            Assert.True(Run(() => Game.Find<TacticsDescriptionController>() != null));
            var tactics = Game.Find<TacticsDescriptionController>();
            // TutorialTests.LoadKeywords is given the single word "badword" for the tactics
            // controller.
            TutorialTests.LoadKeywords(tactics, "badword");

            // The word is wrapped in angle brackets, and a refusal is still expected.
            tactics.OnClickWriteTacticsDescriptionButton("Hold <badword>", new GameObject("posting"));
            Assert.True(Run(() => Popup("由於含有不適當的文字，無法輸入。") != null), string.Join(" | ", AllTexts()));
            // Game.Request gives null for a path that was never sent, which is what this assertion
            // relies on.
            Assert.Null(Game.Request("api/guild/set_guild_tactics"));
        }

        [Fact]
        public void RankingListsTheGuildsOfTheFirstPage()
        {
            Open("GuildRanking", "guild-ranking");
            // The row is inserted after LoadScene is called but before any Run frame, so it is
            // present before the scene's code runs a frame.
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.LocalInsertData<Alice.Data.Mst.CharacterMstRecord>(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, resourceName = "chara_101" });
            Assert.True(Run(() => AllTexts().Contains("Cheshire")), StandInPlayer.DumpTree());
            // The first ranking request asks for page 1.
            Assert.Equal(1, Payload("api/ranking/guild_ranking").GetProperty("pageNo").GetInt32());
        }

        [Fact]
        public void RankingShowsAGuildWithoutARankAsADash()
        {
            Open("GuildRanking", "guild-ranking-unranked");
            // Here the character row goes in through Game.Master instead of the direct Rdb insert.
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, resourceName = "chara_101" });
            Alice.View.GuildRanking.GuildRankingList row = null;
            // The row is found by its non-public guildNameValueText, which Field reads by
            // reflection.
            Assert.True(Run(() => (row = UnityEngine.Object.FindObjectsOfType<Alice.View.GuildRanking.GuildRankingList>().FirstOrDefault(r => Field<Text>(r, "guildNameValueText").text == "Wonderland")) != null), StandInPlayer.DumpTree());
            // An unranked guild shows "-" as its rank, with the second ribbon shown instead of the
            // first.
            Assert.Equal("-", Field<Text>(row, "guildRankingValueText").text);
            Assert.False(Field<GameObject>(row, "rankingRibbon001Image").activeSelf);
            Assert.True(Field<GameObject>(row, "rankingRibbon002Image").activeSelf);
        }

        [Fact]
        public void GvgTopShowsTheSeasonRecordFromTheServer()
        {
            // The event banner sits in a frame of its own under the view, as the scene holds it; the view hides the frame.
            Transform view = null;
            // The hook reparents gvgTopEventBanner001 under a new EventBannerFrame. Transform.Find
            // with a plain name searches direct children only, so the banner must sit directly
            // under the view.
            Open("GvgTop", "gvg-top", () => { view = Game.Find<Alice.View.GvgOutBattle.GvgTopView>().transform; var frame = new GameObject("EventBannerFrame").transform; frame.SetParent(view, false); view.Find("gvgTopEventBanner001").SetParent(frame, false); });
            // Shown reads only active Text components under the view, because
            // GetComponentsInChildren is called without includeInactive. It returns an empty array
            // until the hook has set view.
            string[] Shown() => view == null ? new string[0] : view.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
            Assert.True(Run(() => Shown().Contains("Win 5 to move up")), string.Join(" | ", AllTexts()));
            // "4", "2" and "19:30" are values from the gvg-top data, and must appear among the
            // view's texts.
            Assert.Contains("4", Shown());
            Assert.Contains("2", Shown());
            Assert.Contains("19:30", Shown());
        }

        [Fact]
        public void GvgEventTopOutOfItsPeriodGoesToTheGuildTop()
        {
            Open("GvgEventTop", "gvg-event-over");
            // Opening the event top outside its period should land on the guild top, whose texts
            // include the guild name.
            Assert.True(Run(() => Texts().Contains("Wonderland")), StandInPlayer.DumpTree());
            Assert.Contains("api/gvg_event/get_gvg_event_data", Game.Requests());
            // The event scene itself must be unloaded by then.
            Assert.False(SceneManager.GetSceneByName("GvgEventTop").isLoaded);
        }

        [Fact]
        public void BoxGachaFirstVisitPlaysTheOpeningMovieInstead()
        {
            Open("GuildBoxGachaTop", "guild-box-gacha");
            // A first visit opens the GuildBoxGachaOP scene.
            Assert.True(Run(() => SceneManager.GetSceneByName("GuildBoxGachaOP").isLoaded));
            // The gacha top data is then never requested.
            Assert.DoesNotContain("api/gacha/get_guild_gacha_top", Game.Requests());
        }

        [Fact]
        public void JoinRequestApprovalAsksThenSendsTheApplicant()
        {
            OpenFromTop("guild-join-requests", top => top.OnClickJoinInformationButton());
            // The invitation list request shows the join-information page has loaded.
            Assert.True(Run(() => Game.Request("api/guild/guild_invitation_list") != null));
            Run(() => false);
            // The applicant is built through the two factories from a UserDataRecord with userId 3
            // and name Hatter, not read from a row on screen.
            var applicant = Alice.Model.Guild.GuildJoinRequestModelFactory.Instance.Create(Alice.Model.Guild.GuildJoinRequestDataModelFactory.Instance.Create(
                new Alice.Net.Http.Guild.GuildJoinRequestData { userData = new Alice.Data.User.UserDataRecord { userId = 3, name = "Hatter" } }));

            Game.Find<JoinInformationController>().OnClickGuildJoinRequestApprovalButton(applicant);
            Confirm("要允許【Hatter】加入嗎？");
            Assert.True(Run(() => Popup("Hatter has joined.") != null), string.Join(" | ", AllTexts()));
            // joinUserId is the applicant's user id, 3.
            Assert.Equal(3, Payload("api/guild/guild_join_request_approval").GetProperty("joinUserId").GetInt32());
        }

        [Fact]
        public void TutorialMovieListPlaysTheChosenMovie()
        {
            OpenFromTop("guild-top", top => top.OnClickShowTutorialMovieList());
            Assert.True(Run(() => Game.Find<GuildTutorialMovieController>() != null));
            Run(() => false);

            Game.Find<GuildTutorialMovieController>().OnClickTutorialMovieButton(Alice.Controller.Tutorial.MoviePattern.pattern2);
            Assert.True(Run(() => Game.Find<Alice.Controller.Tutorial.TutorialMovieController>() != null));
            // Playing a movie must leave the GuildTutorialMovie scene unloaded, with a
            // TutorialMovieController present instead.
            Assert.False(SceneManager.GetSceneByName("GuildTutorialMovie").isLoaded);
        }

        [Fact]
        public void TitleHistoryListsTheGuildsTitles()
        {
            OpenFromTop("guild-titles", top =>
            {
                // The title master row is inserted inside the click callback: after the top is
                // shown, before the history button is pressed.
                Game.Master(new Alice.Data.Mst.GuildTitleMstRecord { guildTitleMstId = 4, name = "Mad Tea Party" });
                top.OnClickGuildTitleHistoryButton();
            });
            Assert.True(Run(() => AllTexts().Contains("稱號紀錄")), string.Join(" | ", AllTexts()));
            Assert.Contains("Mad Tea Party", AllTexts());
        }

        [Fact]
        public void TitleSelectSendsTheChosenTitleAndShowsTheServersMessage()
        {
            OpenFromTop("guild-titles", top =>
            {
                Game.Master(new Alice.Data.Mst.GuildTitleMstRecord { guildTitleMstId = 4, name = "Mad Tea Party" });
                top.OnClickGuildConfigurationButton();
            });
            Assert.True(Run(() => Game.Find<Alice.Controller.Common.GuildConfigurationController>() != null));
            Run(() => false);
            Game.Find<Alice.Controller.Common.GuildConfigurationController>().OnClickGuildTitleSelectButton();
            Assert.True(Run(() => Game.Find<GuildTitleSelectController>() != null));
            Run(() => false);
            // The confirm popup view comes from Resources and is handed to the controller
            // directly.
            var confirm = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GuildTitleSelectConfirmPopup")).GetComponent<Alice.View.Guild.GuildTitleSelectConfirmPopupView>();

            // Title id 4 matches the master row inserted in the click callback.
            Game.Find<GuildTitleSelectController>().OnClickGuildSetTitleButton(4, confirm);
            Assert.True(Run(() => Popup("The title is set.") != null), string.Join(" | ", AllTexts()));
            Assert.Equal(4, Payload("api/guild/set_guild_title").GetProperty("guildTitleMstId").GetInt32());
        }

        [Fact]
        public void GvgResultOfALostBattleShowsBothGuildsWithoutTheVictoryMovie()
        {
            Open("GvgTop", "gvg-result");
            Run(() => AllTexts().Contains("Win 5 to move up"));
            // The second argument, 9, is expected as gvgDataId in the get_result payload.
            Game.Find<Alice.Controller.GvgOutBattle.GvgTopController>().OnGvgResultDetailButtonClicked(true, 9);

            Assert.True(Run(() => AllTexts().Contains("Red Queens")), string.Join(" | ", AllTexts()));
            Assert.Equal(9, Payload("api/gvg_out_battle/get_result").GetProperty("gvgDataId").GetInt32());
            Assert.Contains("Wonderland", AllTexts());
            // No TutorialMovieController is expected, so no movie starts for a lost battle.
            Assert.Null(Game.Find<Alice.Controller.Tutorial.TutorialMovieController>());

            // The MVP ranking popup under the scene's canvas scaled to the screen: its ranking part keeps the prefab's scale.
            var result = Game.Find<Alice.Controller.GvgOutBattle.GvgResultController>();
            // Game.AddPagePopup returns the popup whose guildPointRankingParts is filled in next.
            var popup = Game.AddPagePopup<Alice.View.GvgResult.GuildPointRankingPopUpParts>(result, "GuildPointRankingPopUpParts");
            var parts = Field<GameObject>(popup, "guildPointRankingParts").GetComponent<Alice.View.GvgOutBattle.GuildPointRankingParts>();
            // Each of the four object lists gets a one-element array. The next line does the same
            // for the four text lists, so every list has one slot.
            foreach (var n in new[] { "ownMemberPartsList", "ownNoMemberList", "enemyMemberPartsList", "enemyNoMemberList" }) Game.Set(parts, n, new[] { new GameObject(n) });
            foreach (var n in new[] { "ownMemberNameTextList", "ownMemberPointTextList", "enemyMemberNameTextList", "enemyMemberPointTextList" }) Game.Set(parts, n, new[] { new GameObject(n).AddComponent<Text>() });
            // Halving the root scale means a ranking part that took the canvas scale would no
            // longer have a scale of one.
            result.transform.root.localScale = Vector3.one * 0.5f;
            result.OnGvgRankingListButtonClicked();
            Assert.True(Run(() => AllTexts().Contains("Knave")), string.Join(" | ", AllTexts()));
            // Single throws unless exactly one active popup exists. The shown ranking part is the
            // first child of its non-public "parent".
            var shown = Field<Transform>(UnityEngine.Object.FindObjectsOfType<Alice.View.GvgResult.GuildPointRankingPopUpParts>().Single(), "parent").GetChild(0);
            Assert.Equal(Vector3.one, shown.transform.localScale);
        }

        [Fact]
        public void GvgTopWithNoBattleScheduledStillComesIn()
        {
            // The scene's rows for the first and second battle; the server schedules none.
            Open("GvgTop", "gvg-top", () => Game.Set(Game.Find<Alice.View.GvgOutBattle.GvgTopView>(), "gvgScheduleList",
                new[] { 1, 2 }.Select(n => new GameObject("GvgScheduleList" + n).AddComponent<Alice.View.GvgOutBattle.GvgScheduleList>()).ToArray()));
            // The page comes in once the top's data is shown.
            Assert.True(Run(() => Game.Find<Alice.Controller.GvgOutBattle.GvgTopController>() != null
                && Field<GameObject>(Game.Find<Alice.Controller.GvgOutBattle.GvgTopController>(), "pageParts").GetComponent<Animator>().GetBool("TransitionIn")), string.Join(" | ", AllTexts()));
            // The wait above checks that the controller exists before Field reads its pageParts,
            // since && skips the read when Find returns null. By now the Animator's TransitionIn
            // is set even though no battle is scheduled.
            Assert.Contains("Win 5 to move up", AllTexts());
        }

        [Fact]
        public void GvgHistoryListsTheBattleLogAndItsNextButtonStopsAtTheLastPage()
        {
            Open("GvgTop", "gvg-history");
            Run(() => AllTexts().Contains("Win 5 to move up"));
            // The history page opens from the result page, reached the same way as in the
            // lost-battle test.
            Game.Find<Alice.Controller.GvgOutBattle.GvgTopController>().OnGvgResultDetailButtonClicked(true, 9);
            Assert.True(Run(() => AllTexts().Contains("Red Queens")));
            // The GvgHistory hook gives the log view a nested row parent and the GvgHistoryList
            // prefab as its row template.
            Game.WhenLoaded("GvgHistory", () =>
            {
                var log = Game.Find<Alice.View.GvgOutBattle.GvgBattleHistoryView>();
                Game.Set(log, "parent", Rows(log.transform));
                Game.Set(log, "gvgHistoryList", Resources.Load<GameObject>("GvgHistoryList"));
            });

            // The battle history is opened for the same gvgDataId, 9.
            Game.Find<Alice.Controller.GvgOutBattle.GvgResultController>().OnBattleHistoryButtonClicked(9);
            Assert.True(Run(() => AllTexts().Contains("Dormouse broke the gate")), string.Join(" | ", AllTexts()));
            Assert.Contains("01/01 19:42", AllTexts());
            // "1/3" shows page one of three.
            Assert.Contains("1/3", AllTexts());

            var history = Game.Find<Alice.Controller.GvgOutBattle.GvgHistoryController>();
            // The first history load counts as request 1, so each pass clicks next and waits for
            // the count to reach requests. Passes 2 and 3 show "2/3" and "3/3". Pass 4 clicks on
            // the last page: a fourth request still goes out, and the text stays "3/3" because
            // Math.Min(4, 3) is 3.
            for (int requests = 2; requests <= 4; requests++)
            {
                history.OnPagerNextButtonClicked();
                Assert.True(Run(() => Game.Requests().Count(r => r == "api/gvg_out_battle/get_battle_history") == requests));
                Run(() => AllTexts().Contains(Math.Min(requests, 3) + "/3"));
            }
            // The request sent from the last page still asks for page 3.
            Assert.Equal(3, Payload("api/gvg_out_battle/get_battle_history").GetProperty("pageNo").GetInt32());
            Assert.Contains("3/3", AllTexts());
        }

        [Fact]
        public void GvgRewardsShowTheOwnRankFirstAndAnotherRankWhenChosen()
        {
            Open("GvgTop", "gvg-rewards");
            Run(() => AllTexts().Contains("Win 5 to move up"));
            // The two reward rows differ in rank and object type, so the label on screen shows
            // which rank's rewards are listed.
            Game.Master(Reward(1, 1, (int)Alice.Config.ObjectType.Money));
            Game.Master(Reward(2, 2, (int)Alice.Config.ObjectType.FreeCoin));
            // The hook gives the reward view the GvgRewardParts prefab to build its rows from.
            Game.WhenLoaded("GvgRewardList", () => Game.Set(Game.Find<Alice.View.GvgResult.GvgRankRewardView>(), "gvgRewardParts", Resources.Load<GameObject>("GvgRewardParts")));

            // The list opens at rank C, passed as its int value.
            Game.Find<Alice.Controller.GvgOutBattle.GvgTopController>().OnGvgRewardMstListButtonClicked((int)Alice.Config.Guild.GuildRankType.C);
            Assert.True(Run(() => AllTexts().Contains("金幣")), string.Join(" | ", AllTexts()));
            Assert.Contains("C Rank", AllTexts());
            Assert.DoesNotContain("魔晶石", AllTexts());

            // Choosing B must swap in the other record's label.
            Game.Find<Alice.Controller.GvgResult.GvgRewardListController>().OnRankSelectionOKButtonClicked(Alice.Config.Guild.GuildRankType.B);
            Assert.True(Run(() => AllTexts().Contains("魔晶石")), string.Join(" | ", AllTexts()));
            Assert.Contains("B Rank", AllTexts());
            Assert.Contains("C", AllTexts());
        }

        static Alice.Data.Mst.GvgRewardMstRecord Reward(int id, int rank, int objectType)
        {
            // Only id, rank and object type vary. The other fields are fixed, and the start and
            // end times bracket the present.
            return new Alice.Data.Mst.GvgRewardMstRecord { gvgRewardMstId = id, rank = rank, rewardType = 1, result = 1, objectType = objectType, num = 100, startTime = new DateTime(2000, 1, 1), endTime = new DateTime(2100, 1, 1) };
        }

        [Fact]
        public void GvgEventTitlesListTheOverallTitlesFirstAndTheScheduleTitlesOnTheirTab()
        {
            // The hook inserts two title master rows and gives both title scroll views two rows
            // each.
            Open("GvgEventTitle", "gvg-event-title", () =>
            {
                Game.Master(new Alice.Data.Mst.GuildTitleMstRecord { guildTitleMstId = 4, name = "Mad Tea Party", detail = "First overall" });
                Game.Master(new Alice.Data.Mst.GuildTitleMstRecord { guildTitleMstId = 5, name = "Quick Tea", detail = "First of the day" });
                RowsOf<Alice.View.GvgEvent.GvgEventTotalTitleScrollView, Alice.View.GvgEvent.GvgEventTitleList>(2);
                RowsOf<Alice.View.GvgEvent.GvgEventTimeTitleScrollView, Alice.View.GvgEvent.GvgEventTitleList>(2);
            });
            Assert.True(Run(() => AllTexts().Contains("Mad Tea Party")), string.Join(" | ", AllTexts()));
            Assert.Contains("First overall", AllTexts());
            // The overall tab is shown first, so the schedule title is absent.
            Assert.DoesNotContain("Quick Tea", AllTexts());

            Game.Find<Alice.Controller.GvgEvent.GvgEventTitleController>().OnTabButtonClicked((int)Alice.Controller.GvgEvent.GvgEventTitleType.Time);
            // This is checked right after the tab click, with no frames run, so the switch must
            // take effect within the call.
            Assert.Contains("Quick Tea", AllTexts());
            // After the switch, the overall-title scroll view is no longer found.
            Assert.Null(Game.Find<Alice.View.GvgEvent.GvgEventTotalTitleScrollView>());
        }

        [Fact]
        public void GvgEventRewardsMarkTheWinPointRewardsTheGuildHasReached()
        {
            // The hook gives the win-point scroll view two rows.
            Open("GvgEventReward", "gvg-event-rewards", () => RowsOf<Alice.View.GvgEvent.GvgEventWinPointScrollView, Alice.View.GvgEvent.GvgEventRewardRowParts>(2));
            Assert.True(Run(() => AllTexts().Contains("金幣×1,000")), string.Join(" | ", AllTexts()));
            Assert.Contains("api/gvg_event/get_gvg_event_reward_data", Game.Requests());

            var rows = Game.Find<Alice.View.GvgEvent.GvgEventWinPointScrollView>().GetComponentsInChildren<Alice.View.GvgEvent.GvgEventRewardRowParts>();
            // For each active row, the first text ending in "點" is taken, inactive ones included.
            // First throws if a row has no such text.
            Assert.Equal(new[] { "100點", "200點" }, rows.Select(r => r.GetComponentsInChildren<Text>(true).First(t => t.text.EndsWith("點")).text));
            // Only the first row's threshold counts as reached in the gvg-event-rewards data.
            Assert.Equal(new[] { true, false }, rows.Select(r => Reached(r)));
        }

        static bool Reached(Alice.View.GvgEvent.GvgEventRewardRowParts row)
        {
            // activeSelf is the mark's own flag, regardless of whether its parents are active.
            return Field<GameObject>(row, "achievedMark").activeSelf;
        }

        [Fact]
        public void GvgEventBattleListAfterTheFinalsShowsThePointsAndTheWinner()
        {
            Open("GvgEventTop", "gvg-event-battles");
            // Both requests must be recorded before the controller's button handler is used.
            Assert.True(Run(() => Game.Request("api/guild/guild_data") != null && Game.Request("api/gvg_event/get_gvg_event_data") != null));
            Run(() => false);
            // The hook gives the main battle list two rows, registered before the click loads that
            // scene.
            Game.WhenLoaded("GvgEventMainBattleList", () => RowsOf<Alice.View.GvgEvent.GvgEventMainBattleListScrollView, Alice.View.GvgEvent.GvgEventBattleListParts>(2));

            Game.Find<Alice.Controller.GvgEvent.GvgEventTopController>().OnBattleListButtonClicked();
            Assert.True(Run(() => AllTexts().Contains("3,000")), string.Join(" | ", AllTexts()));
            Assert.Contains("1/2", AllTexts());
            // The battle list's first request asks for page 1.
            Assert.Equal(1, Payload("api/gvg_event/get_main_battle_guild_list").GetProperty("pageNo").GetInt32());
            // Game.Find yields one row, and its A and B images show which guild won.
            var row = Game.Find<Alice.View.GvgEvent.GvgEventBattleListParts>();
            Assert.True(Field<GameObject>(row, "afterWinImageA").activeSelf);
            Assert.False(Field<GameObject>(row, "afterWinImageB").activeSelf);
            Assert.True(Field<GameObject>(row, "afterOwnGuildFrameA").activeSelf);
        }

        /// <summary>
        /// Opens the GvG event ranking from the event top's ranking button, as it opens on the own
        /// guild's place; the scene holds three rows in the own-guild list, and whatever scene adds.
        /// </summary>
        static void OpenGvgEventRankingOnTheOwnGuild(Action scene = null)
        {
            Open("GvgEventTop", "gvg-event-ranking");
            Assert.True(Run(() => Game.Request("api/guild/guild_data") != null && Game.Request("api/gvg_event/get_gvg_event_data") != null));
            Run(() => false);
            // The hook adds the character master row and three self-ranking rows, then runs the
            // caller's extra setup after these defaults.
            Game.WhenLoaded("GvgEventRanking", () =>
            {
                Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, resourceName = "chara_101" });
                RowsOf<Alice.View.GvgEvent.GvgEventSelfRankingScrollView, Alice.View.GvgEvent.GvgEventRankingList>(3);
                scene?.Invoke();
            });

            // The ranking opens from the event top's button, not by loading its scene directly.
            Game.Find<Alice.Controller.GvgEvent.GvgEventTopController>().OnRankingButtonClicked();
            // Returns once the expected place text is on screen, failing if it does not appear
            // within 600 frames.
            Assert.True(Run(() => AllTexts().Contains("第12名")), string.Join(" | ", AllTexts()));
        }

        [Fact]
        public void GvgEventRankingOpensOnTheOwnGuildsPlaceAmongItsNeighbours()
        {
            OpenGvgEventRankingOnTheOwnGuild();
            Assert.Contains("Red Queens", AllTexts());
            Assert.Contains("4,000", AllTexts());
            // The ranking request carries the own guild's id, 7.
            Assert.Equal(7, Payload("api/gvg_event/get_gvg_event_ranking").GetProperty("guildDataId").GetInt32());
            var rows = Game.Find<Alice.View.GvgEvent.GvgEventSelfRankingScrollView>().GetComponentsInChildren<Alice.View.GvgEvent.GvgEventRankingList>();
            // GetComponentsInChildren skips inactive rows. Three rows were built and two entries
            // are expected, so one row stays hidden and the own-guild frame is on the second.
            Assert.Equal(new[] { false, true }, rows.Select(r => Field<GameObject>(r, "selfGuildFrame").activeSelf));
        }

        [Fact]
        public void GvgEventTopLoadsTheRankingOfAllGuildsAndAsksForTheOwnPlaceWithoutAGuildId()
        {
            Open("GvgEventTop", "gvg-event-ranking");
            Assert.True(Run(() => Game.Request("api/gvg_event/get_gvg_event_ranking") != null));
            // The event top's first ranking request carries guildDataId 7 and page 1.
            Assert.Equal(7, Payload("api/gvg_event/get_gvg_event_ranking").GetProperty("guildDataId").GetInt32());
            Assert.Equal(1, Payload("api/gvg_event/get_gvg_event_ranking").GetProperty("pageNo").GetInt32());
            Run(() => false);

            var popup = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GvgEventRankingPopUpParts")).GetComponent<Alice.View.GvgEvent.GvgEventRankingPopUpParts>();
            // Switching to SelfRanking must send a second ranking request.
            Game.Find<Alice.Controller.GvgEvent.GvgEventTopController>().OnClickGvgEventGuildRankingSwitchViewButton(Alice.Model.Guild.GuildGvgEventRankingModel.ModeType.SelfRanking, popup);
            Assert.True(Run(() => Game.Requests().Count(r => r == "api/gvg_event/get_gvg_event_ranking") == 2));
            // That second request carries guildDataId 0.
            Assert.Equal(0, Payload("api/gvg_event/get_gvg_event_ranking").GetProperty("guildDataId").GetInt32());
        }

        [Fact]
        public void GvgEventRankingOfAGuildThatHasNotEnteredShowsTheNoticeAndAsksNothing()
        {
            Open("GvgEventTop", "gvg-event-battles");
            Assert.True(Run(() => Game.Request("api/guild/guild_data") != null && Game.Request("api/gvg_event/get_gvg_event_data") != null));
            Run(() => false);
            // The ranking requests already sent are counted before the click, so only new ones
            // change the comparison below.
            int asked = Game.Requests().Count(r => r == "api/gvg_event/get_gvg_event_ranking");

            Game.Find<Alice.Controller.GvgEvent.GvgEventTopController>().OnRankingButtonClicked();
            Assert.True(Run(() => Game.Find<Alice.View.GvgEvent.GvgEventRankingView>() != null));
            Run(() => false);
            // NotEntryParts being active is the notice for a guild that has not entered.
            Assert.True(Field<GameObject>(Game.Find<Alice.View.GvgEvent.GvgEventRankingView>(), "NotEntryParts").activeSelf);
            // An unchanged count means opening the ranking asked the server nothing more.
            Assert.Equal(asked, Game.Requests().Count(r => r == "api/gvg_event/get_gvg_event_ranking"));
        }

        [Fact]
        public void GvgEventRankingShowsThePagerOnTheOverallRankingOnly()
        {
            // The extra setup gives the overall-ranking scroll view three rows as well.
            OpenGvgEventRankingOnTheOwnGuild(() => RowsOf<Alice.View.GvgEvent.GvgEventTopRankingScrollView, Alice.View.GvgEvent.GvgEventRankingList>(3));
            var view = Game.Find<Alice.View.GvgEvent.GvgEventRankingView>();
            // The pager is hidden on the own-guild tab the ranking opens on.
            Assert.False(Field<GameObject>(view, "Pager").activeSelf);

            Game.Find<Alice.Controller.GvgEvent.GvgEventRankingController>().OnTabButtonClicked((int)Alice.Controller.GvgEvent.GvgEventRankingTypeEnum.Top);
            // It turns on once the overall tab is chosen, and that tab's request asks for page 1.
            Assert.True(Run(() => Field<GameObject>(view, "Pager").activeSelf));
            Assert.Equal(1, Payload("api/gvg_event/get_gvg_event_ranking").GetProperty("pageNo").GetInt32());
        }

        [Fact]
        public void GvgEventRankingsShowAnUnrankedGuildAsADash()
        {
            Open("GvgEventTop", "gvg-event-unranked");
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, resourceName = "chara_101" });
            Assert.True(Run(() => Game.Request("api/gvg_event/get_gvg_event_ranking") != null));
            Run(() => false);
            var popup = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GvgEventRankingPopUpParts")).GetComponent<Alice.View.GvgEvent.GvgEventRankingPopUpParts>();
            // The popup's pager count text and the list's scroll bar, as the scene holds them.
            Game.Set(Field<Alice.View.Common.CommonPagerParts>(popup.gvgEventGuildRankingParts, "pagerParts"), "pagerCountValueText", new GameObject("Count", typeof(Text)).GetComponent<Text>());
            // A ScrollRect with a vertical scrollbar goes into the list scroll view's non-public
            // scrollView field.
            var scroll = new GameObject("Scroll View", typeof(RectTransform), typeof(ScrollRect)).GetComponent<ScrollRect>();
            scroll.verticalScrollbar = new GameObject("Scrollbar", typeof(RectTransform), typeof(Scrollbar)).GetComponent<Scrollbar>();
            Game.Set(Field<Alice.View.GvgEvent.GvgEventGuildRankingListScrollView>(popup.gvgEventGuildRankingParts, "gvgEventGuildRankingListScrollView"), "scrollView", scroll);
            Game.Find<Alice.Controller.GvgEvent.GvgEventTopController>().OnClickGvgEventGuildRankingSwitchViewButton(Alice.Model.Guild.GuildGvgEventRankingModel.ModeType.SelfRanking, popup);
            Alice.View.GuildRanking.GvgEventGuildRankingListView listed = null;
            // The search includes inactive children, so a listed row is found even if it is
            // hidden.
            Assert.True(Run(() => (listed = popup.GetComponentsInChildren<Alice.View.GuildRanking.GvgEventGuildRankingListView>(true).FirstOrDefault(r => Field<Text>(r, "guildNameValueText").text == "Wonderland")) != null), StandInPlayer.DumpTree());
            Assert.Equal("-", Field<Text>(listed, "guildRankingValueText").text);
            Assert.False(Field<GameObject>(listed, "rankingRibbon001Image").activeSelf);

            // The hook is registered before the ranking button is pressed, so the self-ranking
            // view gets three rows when its scene loads.
            Game.WhenLoaded("GvgEventRanking", () => RowsOf<Alice.View.GvgEvent.GvgEventSelfRankingScrollView, Alice.View.GvgEvent.GvgEventRankingList>(3));
            Game.Find<Alice.Controller.GvgEvent.GvgEventTopController>().OnRankingButtonClicked();
            Alice.View.GvgEvent.GvgEventRankingList row = null;
            // The ranking row is found by its non-public guildName text.
            Assert.True(Run(() => (row = UnityEngine.Object.FindObjectsOfType<Alice.View.GvgEvent.GvgEventRankingList>().FirstOrDefault(r => Field<Text>(r, "guildName").text == "Wonderland")) != null), string.Join(" | ", AllTexts()));
            Assert.Equal("-", Field<Text>(row, "rankingText").text);
            Assert.False(Field<GameObject>(row, "rankingRibbon001Image").activeSelf);
        }

        static T Field<T>(object target, string field)
        {
            // Reads a non-public instance field by name from the target's runtime type, then casts
            // it to T. If no such field exists, GetField returns null and GetValue throws; a wrong
            // T throws on the cast.
            return (T)target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Puts a scroll view's rows into its "parent" (inside a scroll rect), as the scene holds them.</summary>
        static void RowsOf<TView, TRow>(int count) where TView : Component where TRow : Component
        {
            // Takes the first TView, inactive ones included; First throws if the scene has none.
            var view = UnityEngine.Object.FindObjectsOfType<TView>(true).First();
            var rows = Rows(view.transform);
            for (int i = 0; i < count; i++)
                UnityEngine.Object.Instantiate(Resources.Load<GameObject>(typeof(TRow).Name)).transform.SetParent(rows, false);
            // The view's non-public "parent" field is pointed at the Content transform holding the
            // rows.
            Game.Set(view, "parent", rows);
        }

        /// <summary>A list's row parent inside its viewport inside a scroll view, as the scene nests it.</summary>
        static Transform Rows(Transform under)
        {
            // Builds Scroll View, then Viewport, then Content under the given transform, each as a
            // RectTransform with the SetParent flag false, and returns Content.
            var scroll = new GameObject("Scroll View", typeof(RectTransform), typeof(ScrollRect));
            scroll.transform.SetParent(under, false);
            var viewport = new GameObject("Viewport", typeof(RectTransform));
            viewport.transform.SetParent(scroll.transform, false);
            var content = new GameObject("Content", typeof(RectTransform));
            content.transform.SetParent(viewport.transform, false);
            return content.transform;
        }

        [Fact]
        public void GuildHistoryShowsTheChosenGuildsFoundingDate()
        {
            OpenFromTop("guild-history", top => Game.Master(new Alice.Data.Mst.GuildTitleMstRecord { guildTitleMstId = 4, name = "Mad Tea Party" }));
            // The hook gives the history list parts five instantiated GuildHistoryList prefabs as
            // its row array.
            Game.WhenLoaded("GuildHistoryList", () => Game.Set(Game.Find<Alice.View.Guild.GuildHistoryListParts>(), "guildHistoryList",
                Enumerable.Range(0, 5).Select(i => UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GuildHistoryList"))).ToArray()));

            // The transition starts straight from BaseController, and InitialData(7) picks the
            // guild to show.
            Alice.Controller.Common.BaseController.Instance.OnTransitionSceneStart<GuildHistoryListController>("GuildHistoryList", new GuildHistoryListController.InitialData(7));
            Assert.True(Run(() => AllTexts().Contains("2025/04/10")), string.Join(" | ", AllTexts()));
            // Both the guild data and title list requests carry the id 7 from InitialData.
            Assert.Equal(7, Payload("api/guild/guild_data").GetProperty("guildDataId").GetInt32());
            Assert.Equal(7, Payload("api/guild/guild_title_list").GetProperty("guildDataId").GetInt32());
        }

        /// <summary>Opens the own guild's top page, then the page its button leads to.</summary>
        static void OpenFromTop(string data, Action<GuildTopController> click)
        {
            // Opens the guild top, inserts character row 101 and waits for the guild name before
            // touching the filter.
            Open("GuildTop", data);
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.LocalInsertData<Alice.Data.Mst.CharacterMstRecord>(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, resourceName = "chara_101" });
            Run(() => Texts().Contains("Wonderland"));
            // The word filter on, with its list, as the login leaves it.
            QuaviNex.KeywordFilter.Service.checkFilterWords = true;
            bool filterLoaded = false;
            // The Load coroutine runs on the top controller, so the controller must exist by now.
            // Its callback flips filterLoaded.
            Game.Find<GuildTopController>().StartCoroutine(Aries.GameLib.KeywordFilter.Load(() => filterLoaded = true));
            Run(() => filterLoaded);
            // The click callback receives the same controller instance that ran the filter load.
            click(Game.Find<GuildTopController>());
        }

        /// <summary>Presses OK on the popup that shows the message.</summary>
        static void Confirm(string message)
        {
            Assert.True(Run(() => Popup(message) != null), string.Join(" | ", AllTexts()));
            // OnPointerClick is called with null event data. First throws if the popup has no hide
            // button.
            Popup(message).GetComponentsInChildren<Alice.View.Common.HidePagePopupButton>(true).First().OnPointerClick(null);
        }

        static Alice.View.Common.Popup.GeneralPopupView Popup(string message)
        {
            // Only active popups are searched, but their texts are matched inactive or not, by
            // exact equality. The result is null when none matches.
            return UnityEngine.Object.FindObjectsOfType<Alice.View.Common.Popup.GeneralPopupView>()
                .FirstOrDefault(p => p.GetComponentsInChildren<Text>(true).Any(t => t.text == message));
        }

        static string[] AllTexts()
        {
            // Includes inactive Text objects, so hidden labels count toward contains checks.
            return UnityEngine.Object.FindObjectsOfType<Text>(true).Select(t => t.text).ToArray();
        }

        /// <summary>Runs frames until done (at most 600), whatever the game asked of the player.</summary>
        static bool Run(Func<bool> done)
        {
            // done is checked before every frame. If it holds at once, no frame runs; if it never
            // holds, exactly 600 frames run.
            for (int i = 0; i < 600 && !done(); i++) StandInPlayer.Frame();
            // done is checked once more, so the result reflects the state after the last frame.
            return done();
        }

        static System.Text.Json.JsonElement Payload(string path)
        {
            // If the path was never sent, Game.Request gives null and reading Body throws, so
            // callers wait for the request first.
            return System.Text.Json.JsonDocument.Parse(Game.Request(path).Body).RootElement.GetProperty("payload");
        }

        static string[] Texts()
        {
            var top = Game.Find<GuildTopController>();
            // Reads texts only under GuildTopController, inactive included, and returns an empty
            // array while no such controller exists.
            return top == null ? new string[0] : top.GetComponentsInChildren<Text>(true).Select(t => t.text).ToArray();
        }

        /// <summary>
        /// What the login leaves behind for a later screen: the net config (server lines), the
        /// server config in the key-value store and a master banner row; then the scene is loaded.
        /// </summary>
        static void Open(string scene, string data, Action loaded = null)
        {
            // Boots with the named data, then sends the config and mini-tutorial requests.
            Game.BootAfterLogin(data);
            bool configured = false;
            bool tutored = false;
            Alice.Net.Http.Config.ConfigApi.GetConfig(res => configured = true);
            Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(res => tutored = true);
            // Waits up to 600 frames for both callbacks; the result of the wait is not checked.
            Run(() => configured && tutored);
            // The banner master row, id 1 and type 1, goes into the local Rdb before the scene
            // starts loading.
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.LocalInsertData<Alice.Data.Mst.BannerMstRecord>(new Alice.Data.Mst.BannerMstRecord { bannerMstId = 1, type = 1 });
            // The hook is registered before LoadScene, so it is in place under this scene name
            // when the load happens.
            if (loaded != null) Game.WhenLoaded(scene, loaded);
            // LoadScene only starts the load. The test body's Run calls step the frames that
            // finish it and run the scene's code.
            SceneManager.LoadScene(scene);
        }
    }
}
