/*
 * Tests that drive the game's social scenes (friends, bulletin board, chat, profile, titles, medal
 * trade, options, museum, help and tips, plus a few developer test scenes) through the Game test
 * harness. Each test boots past the login onto a named data folder, registers master records, and
 * loads a scene. Before the scene's own frames run, it patches the references the scene asset
 * would normally hold, using reflection. It then steps frames with Game.RunUntil and checks the
 * shown texts and the requests recorded by path. Open fixes the order of boot, masters, load and
 * patch. The chat helpers and the medal trade helpers each build on one another, so a later helper
 * assumes the earlier one's state is already in place.
 */
using System.Linq;
using Alice.Controller.RelationShip;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Alice.Tests
{
    public class SocialTests
    {
        /// <summary>What the login leaves behind (the network helper on the server's net config, the API set up), then the scene loaded as a transition does.</summary>
        static void Open(string scene, string data, System.Action masters = null, System.Action loaded = null)
        {
            // The boot comes first because it sets up the network helper and the API that every
            // later step relies on. Master records registered before it are therefore not what the
            // scene reads.
            Game.BootAfterLogin(data);
            // Masters are registered after the boot and before the load, so the scene's start-up
            // code already finds them. A null callback simply registers nothing extra.
            masters?.Invoke();
            // LoadScene does not finish inside this call. The single frame run next is what brings
            // the scene in, so Find calls made before that frame see only the previous scene.
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
            // Exactly one frame runs here, so the loaded callback can still change fields and call
            // Initialize before the scene's start-up logic has read them.
            StandInPlayer.RunFrames(1);
            // The scene is there, not yet started: what its assets would have set.
            loaded?.Invoke();
            // Four frames let the scene's start-up run before the test acts on it. Anything
            // slower, such as server answers, is waited for by the tests with RunUntil.
            StandInPlayer.RunFrames(4);
        }

        /// <summary>The museum library menu, with the map rows of three story groups.</summary>
        static void OpenMuseumLibraryMenu()
        {
            // The museum library menu reads map rows from the masters, so they are registered
            // before the scene loads.
            Open("MuseumLibraryMenu", "museum", () =>
            {
                // Three maps with mapGroup 1, 2 and 3, each at mapGroupLv 1, named "Story 1" to
                // "Story 3". The QuestHatred choice later expects map 2, so it expects "Story 2"
                // and questMapMstId 2.
                for (int group = 1; group <= 3; group++) Game.Master(new Alice.Data.Mst.AliceQuestMapMstRecord { questMapMstId = group, mapGroup = group, mapGroupLv = 1, name = "Story " + group });
            });
        }

        /// <summary>Fills a view's array of parts as the scene asset would.</summary>
        static void Parts<TView, TPart>(string field, int count) where TView : Component where TPart : Component
        {
            // Part i comes from the Resources prefab named after the part type plus i, for example
            // EnergySettingToggle0 to EnergySettingToggle2. If a prefab is missing, Resources.Load
            // returns null and the GetComponent call throws.
            var parts = Enumerable.Range(0, count).Select(i => Resources.Load<GameObject>(typeof(TPart).Name + i).GetComponent<TPart>()).ToArray();
            // The lookup finds only private instance fields declared on TView itself, not on its
            // base classes. A field declared anywhere else makes GetField return null, and
            // SetValue then throws. The value goes to the first TView that Game.Find returns.
            typeof(TView).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Game.Find<TView>(), parts);
        }

        [Fact]
        public void FriendTopFollowButtonOpensTheFollowListWithTheServersFriends()
        {
            // The friend's character, as the master data download leaves it.
            Open("FriendTop", "social", () => Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101" }));

            // Taps the follow list button on the friend top, which has to move to the list scene
            // and ask the server for the relationships.
            Game.Find<FriendTopController>().OnFollowListButtonClicked();

            // A tree dump is the failure message, so a timeout shows what was on screen instead of
            // only false.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Rin")), StandInPlayer.DumpTree());
            // Finding the list controller shows the tap really changed scene, not just that the
            // name appeared somewhere.
            Assert.NotNull(Game.Find<FriendListController>());
            // The follow list's heading text, as the list scene shows it.
            Assert.Contains("追蹤名單", Game.Texts());
            // The request asks for both the FOLLOW and FRIEND kinds in one array, in that order,
            // so follows and friends come back in one list.
            Assert.Matches("\"relationShip\":\\[\"FOLLOW\",\"FRIEND\"\\]", Game.Request("api/relationship/get_relationship_data").Body);
        }
    
        [Fact]
        public void BbsThreadListOpensOnTheRecruitmentTabWithTheServersThreads()
        {
            // No Initialize call, so the thread list opens on its default tab.
            Open("BbsThreadList", "social");

            // The facade is found right after Open because it also serves as the list's data
            // source for GetNumberOfCells.
            var list = Game.Find<Alice.View.Bbs.ThreadList.BbsThreadListMainViewFacade>();
            // "1 / 1" is the page counter, and its appearance is taken as the sign that the list
            // answer has been shown.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("1 / 1")));
            Assert.Contains("佈告欄・募集", Game.Texts());
            // GetNumberOfCells is called with a null table view, so the count comes only from the
            // facade's own data: one thread.
            Assert.Equal(1, list.GetNumberOfCells(null));
            // The default tab's request carries category 3.
            Assert.Contains("\"category\":3", Game.Request("api/bbs/thread_list").Body);
        }

        [Fact]
        public void BbsThreadListShowsTheRefusedUserDataAndStillListsTheThreads()
        {
            // This data folder refuses the user data while still answering the thread list, so the
            // two results are checked apart.
            Open("BbsThreadList", "bbs-user-refused");

            var list = Game.Find<Alice.View.Bbs.ThreadList.BbsThreadListMainViewFacade>();
            // The page counter still appears, so the refusal did not stop the list from loading.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("1 / 1")));
            Assert.Equal(1, list.GetNumberOfCells(null));
            // The refusal's message is shown as text on the list screen instead of blocking it.
            Assert.Contains("user data unavailable", Game.Texts());
        }

        [Fact]
        public void BbsThreadListOpenedOnTheReservedTabListsTheServersReservedThreads()
        {
            // The home screen's board button opens the list on the reserved tab; the scene holds the row prefab.
            Open("BbsThreadList", "bbs-reserved", null, () =>
            {
                // Initialize runs inside the loaded callback, before the controller starts, so the
                // first request already uses the Reserved category and tab instead of the default
                // ones.
                Game.Find<Alice.Controller.Bbs.BbsThreadListController>().Initialize(new Alice.Controller.Bbs.BbsThreadListController.InitialData(Alice.Model.Bbs.BbsThreadCategoryType.Reserved, Alice.View.Bbs.ThreadList.BbsTabViewType.Reserved));
                // The row prefab is set by its field on the facade. Without it, a thread row would
                // have nothing to be built from.
                Game.Set(Game.Find<Alice.View.Bbs.ThreadList.BbsThreadListMainViewFacade>(), "threadListItemPrefab", Resources.Load<GameObject>("BbsThreadListItemView").GetComponent<Alice.View.Bbs.Common.BbsThreadListItemView>());
            });

            // The thread title from the reserved answer, waited for with a tree dump as the
            // failure message.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Weekly raid")), StandInPlayer.DumpTree());
            Assert.Contains("1 / 1", Game.Texts());
            // The Reserved category goes out as category 1, unlike the default tab's 3.
            Assert.Contains("\"category\":1", Game.Request("api/bbs/thread_list").Body);
        }

        [Fact]
        public void BbsNewThreadPostsOnlyWithTitleAndTextThenOpensItsReplies()
        {
            // The new thread scene opens on the shared social data, with no Initialize call.
            Open("BbsNewThread", "social");
            // The controller both starts the filter load below and posts the thread.
            var controller = Game.Find<Alice.Controller.Common.BbsNewThreadController>();
            // The word filter on, with its list, as the login leaves it.
            QuaviNex.KeywordFilter.Service.checkFilterWords = true;
            bool filterLoaded = false;
            // The filter load is a coroutine. It runs on the controller because a MonoBehaviour
            // has to host it, and its callback marks it done.
            controller.StartCoroutine(Aries.GameLib.KeywordFilter.Load(() => filterLoaded = true));
            // The post is only tried once the word list has loaded, so a filter that is still
            // empty cannot change the outcome.
            Assert.True(Game.RunUntil(() => filterLoaded));
            // Both input fields are found by their object names under the facade's transform.
            var view = Game.Find<Alice.View.Bbs.NewThread.BbsNewThreadMainViewFacade>();
            // Only the title is filled in at first, to check that a description is required.
            view.transform.Find("threadTitleInputField").GetComponent<InputField>().text = "Raid tonight";

            // The first post attempt has an empty description.
            controller.OnNewThread();
            // Ten frames leave time for a request that should not be sent before the next line
            // checks for its absence.
            StandInPlayer.RunFrames(10);
            // No new_thread request was sent, so a post with no description is refused before it
            // reaches the server.
            Assert.Null(Game.Request("api/bbs/new_thread"));

            // The description is filled in, so both required fields now have text.
            view.transform.Find("threadDescriptionInputField").GetComponent<InputField>().text = "Join us";
            // The second attempt should go through.
            controller.OnNewThread();

            // The reply list request is the sign that posting went on to open the new thread.
            Assert.True(Game.RunUntil(() => Game.Request("api/bbs/reply_list") != null));
            // Both fields go out side by side in the body, unchanged.
            Assert.Contains("\"title\":\"Raid tonight\",\"description\":\"Join us\"", Game.Request("api/bbs/new_thread").Body);
            // The reply list is asked for thread 77, the same id the data folder's answer hands
            // back for the new thread.
            Assert.Contains("\"bbsThreadDataId\":77", Game.Request("api/bbs/reply_list").Body);
            // Finding the reply list controller confirms the scene actually changed.
            Assert.NotNull(Game.Find<Alice.Controller.Bbs.BbsReplyListController>());
        }

        [Fact]
        public void BbsConversationOfMoreThanTwoHundredRepliesListsThemAll()
        {
            // ChatPlayer is passed as the masters step, so the player's user record exists before
            // the reply list starts.
            Open("BbsReplyList", "bbs-conversation", ChatPlayer, () =>
            {
                // Initialize runs before start-up. Only the third value, 5, is set; the others are
                // left at their defaults.
                Game.Find<Alice.Controller.Bbs.BbsReplyListController>().Initialize(new Alice.Controller.Bbs.BbsReplyListController.InitialData(default, default, 5, default));
                // The scene's reply row prefab, with its two backgrounds.
                var row = Resources.Load<GameObject>("BbsReplyListItemView").GetComponent<Alice.View.Bbs.Common.BbsReplyListItemView>();
                // The row's two background sprites are null placeholders. The array only needs two
                // slots for the row to pick from.
                Game.Set(row, "bgImageList", new Sprite[2]);
                // The same row prefab is handed to the popup that builds the conversation rows.
                Game.Set(Game.Find<Alice.View.Bbs.ReplyList.BbsReplyPopupView>(), "replyListItemPrefab", row);
            });
            // Reply 202's conversation: the 201 replies of the other side.
            Game.Find<Alice.Controller.Bbs.BbsReplyListController>().OnShowConversation(202, 202);
            // Rows are counted as children of the popup, so rows on the main list are not counted.
            var popup = Game.Find<Alice.View.Bbs.ReplyList.BbsReplyPopupView>();
            // Exactly 201 rows are expected. A count above 200 shows the conversation is not cut
            // off at 200.
            Assert.True(Game.RunUntil(() => popup.GetComponentsInChildren<Alice.View.Bbs.Common.BbsReplyListItemView>().Length == 201));
        }

        [Fact]
        public void TestPopupSceneButtonShowsItsQuestionPopup()
        {
            // Only the scene and the shared data are needed, since the popup's text comes from the
            // scene itself.
            Open("TestPopup", "social");

            // The click is sent with null event data, the same way the other tests press UI
            // buttons directly.
            Game.Find<TestPopupController>().popupButton.OnPointerClick(null);

            // The popup's text, line break included, appearing shows the question popup was
            // opened.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("OHhhh!!!!Yeahhhhhhh!!!!\nHeyyyyy!!!!")), StandInPlayer.DumpTree());
        }

        [Fact]
        public void TestQuestApiSceneShowsTheFirstErrorOfAFailedCall()
        {
            // The developer API scene, whose result text shows what each call returns.
            Open("TestQuestApi", "social");
            // The result text is read from the object named resultText under the main view.
            var controller = Game.Find<TestQuestApiController>();
            var result = Game.Find<TestApiMainView>().transform.Find("resultText").GetComponent<Text>();

            // FinalizeStageForUser is called with no stage started, so the data folder's answer is
            // an error.
            controller.OnClickApi("FinalizeStageForUser");
            // The whole text must equal the first error alone, so any further errors or extra
            // lines would fail the match.
            Assert.True(Game.RunUntil(() => result.text == "@stage not in a stage"), result.text);
        }

        [Fact]
        public void ChatFixedMessagesShowTheServersPhrasesAndSaveAnEditButRefuseAnEmptyOne()
        {
            // The list is created outside the callback so the test can still reach the fields
            // after Open returns.
            var fields = new System.Collections.Generic.List<InputField>();
            // The loaded callback builds the fields before the view starts, so the view fills them
            // from the server.
            Open("ChatFixedMessage", "chat-fixed", loaded: () =>
            {
                // The scene's two phrase fields.
                var view = Game.Find<Alice.View.Option.ChatFixedMessageView>();
                // Two plain InputFields take the places of the scene's two phrase fields.
                for (int i = 0; i < 2; i++) fields.Add(new GameObject("field" + i).AddComponent<InputField>());
                // They are parented under the view, as the scene holds them.
                fields.ForEach(f => f.transform.SetParent(view.transform));
                // The view's private list is pointed at these fields. It is the same List
                // instance, so the test sees whatever the view writes into it.
                typeof(Alice.View.Option.ChatFixedMessageView).GetField("fixedMessageInputFieldList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view, fields);
            });
            // The view is found again here because the callback's local variable is out of scope.
            var view = Game.Find<Alice.View.Option.ChatFixedMessageView>();
            // The second field showing "Thanks" is the sign that the server's phrases have been
            // loaded.
            Assert.True(Game.RunUntil(() => fields[1].text == "Thanks"));
            // The word filter on and loaded, as the login leaves it.
            QuaviNex.KeywordFilter.Service.checkFilterWords = true;
            bool filterLoaded = false;
            // The filter load runs on the view as its coroutine host.
            view.StartCoroutine(Aries.GameLib.KeywordFilter.Load(() => filterLoaded = true));
            // The load must finish before any save, so the filter has its list when it checks
            // input.
            Assert.True(Game.RunUntil(() => filterLoaded));
            // The first phrase comes from the server.
            Assert.Equal("Hello", fields[0].text);

            // A value made only of spaces, which counts as empty once trimmed.
            fields[0].text = "   ";
            // Saving passes the edited field itself to the view.
            view.SetFixedMessage(fields[0]);
            // The please-enter notice is shown for the blank phrase.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("請輸入文章。")), StandInPlayer.DumpTree());
            // The field goes back to the last saved phrase instead of keeping the blank.
            Assert.Equal("Hello", fields[0].text);
            // No set request was sent for the blank phrase.
            Assert.Null(Game.Request("api/chat/set_fixed_message"));

            // Spaces around the text check that the value is trimmed before it is sent.
            fields[0].text = " Good game ";
            view.SetFixedMessage(fields[0]);
            Assert.True(Game.RunUntil(() => Game.Request("api/chat/set_fixed_message") != null));
            // The body carries phrase id 11 with the trimmed text, so " Good game " goes out as
            // "Good game".
            Assert.Contains("{\"chatFixedMessageDataId\":11,\"fixedMessage\":\"Good game\"}", Game.Request("api/chat/set_fixed_message").Body);
            // The field is then rewritten with the trimmed value.
            Assert.True(Game.RunUntil(() => fields[0].text == "Good game"));
        }

        /// <summary>The player, user 7, as the login leaves them.</summary>
        static void ChatPlayer()
        {
            // The player's own user record: user 7, player 5007. The chat and reply tests compare
            // senders against it.
            Game.Master(new Alice.Data.User.UserDataRecord { userId = 7, playerId = 5007, name = "Rin" });
        }

        /// <summary>What the login leaves behind for the chat (the player's uuid, the chat limits), then the chat top popup in the scene's popup list.</summary>
        static Alice.View.Chat.NormalChatTopPopupView ChatTop(int maxJoinedRooms = 50)
        {
            // The uuid is set by hand, since these tests skip the real login.
            Aries.Http.TelvonexUserInfo.UUID = "uuid-7";
            // The chat limits are loaded config. Only the joined-room limit varies between tests;
            // creating allows 5 rooms, a room holds 32 users, and new messages are polled every 30
            // seconds.
            Alice.Config.LoadedConfig.SetLoadedConfig(new Alice.Net.Http.Config.GetConfigRes { chatConfig = new Alice.Data.Chat.ChatConfigValue { maxChatJoinRoomNum = maxJoinedRooms, maxChatCreateRoomNum = 5, maxChatRoomJoinUserNum = 32, getNewMessageApiIntervalSec = 30 } });
            // The registered popup is a template; the chat shows a copy of it, which Shown finds.
            return Game.AddPagePopup<Alice.View.Chat.NormalChatTopPopupView>(Alice.Controller.Common.BaseController.Instance, "NormalChatTopPopup");
        }

        /// <summary>The footer's chat button tapped on the Common scene; the chat top opens on the guild tab.</summary>
        static Alice.View.Chat.NormalChatTopPopupView OpenChat(string data, int maxJoinedRooms = 50)
        {
            // Boot comes first. The player record and the chat config follow, so the footer tap
            // finds them.
            Game.BootAfterLogin(data);
            ChatPlayer();
            var top = ChatTop(maxJoinedRooms);
            // The footer's Chat button on the base controller opens the chat top on its guild tab.
            Alice.Controller.Common.BaseController.Instance.OnClickFooterButton(Alice.Controller.Common.BaseController.FooterButtonType.Chat);
            // What is returned is the shown copy, not the template ChatTop registered.
            return Shown(top);
        }

        /// <summary>The shown copy of the chat top, once the reflector connection is open and the chat has it.</summary>
        static Alice.View.Chat.NormalChatTopPopupView Shown(Alice.View.Chat.NormalChatTopPopupView prefab)
        {
            // Declared outside the lambda so the polling condition can assign it and the lines
            // after can reuse it.
            Alice.Controller.Chat.ChatControllerExtension chat = null;
            // The extension component can appear, and its top can be set, only after a few frames,
            // so both are polled together.
            Assert.True(Game.RunUntil(() => (chat = Alice.Controller.Common.BaseController.Instance.GetComponent<Alice.Controller.Chat.ChatControllerExtension>())?.normalChatTop != null), StandInPlayer.DumpTree());
            // The shown top must be a different object from the registered template, which proves
            // a copy was made.
            Assert.NotSame(prefab, chat.normalChatTop);
            return chat.normalChatTop;
        }

        /// <summary>The word filter on and loaded, as the login leaves it.</summary>
        static void LoadWordFilter()
        {
            // The keyword filter flag is static, so it stays on for the rest of the process once
            // set.
            QuaviNex.KeywordFilter.Service.checkFilterWords = true;
            bool loaded = false;
            // The base controller hosts the load coroutine because it stays alive across scene
            // changes.
            Alice.Controller.Common.BaseController.Instance.StartCoroutine(Aries.GameLib.KeywordFilter.Load(() => loaded = true));
            // Waits for the callback, so the name checks that follow run against a loaded list.
            Assert.True(Game.RunUntil(() => loaded));
        }

        /// <summary>The shown copy of a page popup.</summary>
        static T Shown<T>() where T : Alice.View.Common.PopupView
        {
            T shown = null;
            // The first active T whose parent has a PopupList, which leaves out inactive templates
            // and instances not shown in the popup list. The assignment inside the condition keeps
            // the match.
            Assert.True(Game.RunUntil(() => (shown = Object.FindObjectsOfType<T>().FirstOrDefault(p => p.gameObject.activeInHierarchy && p.transform.parent != null && p.transform.parent.GetComponent<Alice.View.Common.PopupList>() != null)) != null), StandInPlayer.DumpTree());
            return shown;
        }

        /// <summary>The footer's chat button on a screen, as the player taps it, after what the login leaves behind (the player, user 7, their uuid, the chat limits); the chat top opens on the guild room.</summary>
        static Alice.View.Chat.NormalChatTopPopupView OpenGuildChat()
        {
            // Guild chat data: the chat top opens on the guild tab.
            var top = OpenChat("chat-guild");
            // Entered and joined: the reflector told the room of the join.
            Assert.True(Game.RunUntil(() => Game.Request("socket.io/room_join") != null && Game.Find<Aries.Chat.InGameChat>().RoomMap[12].ReflectorRoom?.HasJoinedRoom == true), string.Join("\n", Game.Requests()));
            return top;
        }

        [Fact]
        public void GuildChatJoinsTheGuildRoomAndShowsASentMessageWhenTheReflectorCastsItBack()
        {
            OpenGuildChat();
            // The room id sits in JSON nested as an escaped string inside the body. Removing the
            // backslashes lets the plain pattern match.
            Assert.Contains("\"room_id\":\"chat_room_12\"", Game.Request("json/venus/join_room").Body.Replace("\\", ""));

            // Spaces around the message check that it is trimmed before sending.
            Alice.Controller.Common.BaseController.Instance.GetComponent<Alice.Controller.Chat.ChatControllerExtension>().OnSendMessage(" Hello guild ", Alice.View.Chat.MessageType.Message);

            // The message appears only once the reflector casts it back, so showing it proves the
            // round trip.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Hello guild")), StandInPlayer.DumpTree());
            // The room id goes out as the string "12", and the data is trimmed.
            Assert.Contains("\"roomId\":\"12\",\"data\":\"Hello guild\"", Game.Request("json/chat/send_text_message").Body);
        }

        [Fact]
        public void GuildChatSendsNoBlankMessage()
        {
            // Starts from a guild room that is already joined, so a blank message could actually
            // be sent.
            OpenGuildChat();

            var chat = Alice.Controller.Common.BaseController.Instance.GetComponent<Alice.Controller.Chat.ChatControllerExtension>();
            // A message made of spaces only, which trimming leaves empty.
            chat.OnSendMessage("   ", Alice.View.Chat.MessageType.Message);
            // A real message right after, whose send marks the point at which any earlier send
            // would already be recorded.
            chat.OnSendMessage("Hi", Alice.View.Chat.MessageType.Message);

            // Only the second reaches the reflector.
            Assert.True(Game.RunUntil(() => Game.Request("json/chat/send_text_message") != null));
            // Ten more frames let any late blank send show up before counting.
            StandInPlayer.RunFrames(10);
            // Exactly one reflector message went out, so the blank message was dropped before it
            // reached the socket.
            Assert.Single(Game.Requests(), "socket.io/server");
            // The one send carries "Hi".
            Assert.Contains("\"data\":\"Hi\"", Game.Request("json/chat/send_text_message").Body);
        }

        [Fact]
        public void GroupChatCreatesARoomWithItsNameAndTheChosenFriendEntersItAndListsIt()
        {
            // Group chat data opens the chat with the group tab available.
            var top = OpenChat("chat-group");
            var controller = Alice.Controller.Common.BaseController.Instance;
            // Both page popups in the create flow are registered on the base controller before
            // use.
            Game.AddPagePopup<Alice.View.Chat.GroupChatSettingPopupView>(controller, "GroupChatSettingPopup");
            Game.AddPagePopup<Alice.View.Chat.GroupNameInputPopupView>(controller, "GroupNameInputPopup");
            // The group name is checked by the word filter, so the list is loaded before naming.
            LoadWordFilter();
            // The first new-message poll is the sign that the chat is set up and the popups can be
            // opened.
            Assert.True(Game.RunUntil(() => Game.Request("api/chat/get_new_message") != null));

            // The group tab's "new group" button: the friends to invite, Kai picked.
            top.ShowChatPopup("GroupChatSettingPopup");
            // The invite row is looked up by name, since rows are built from the server's friend
            // list.
            Alice.View.Chat.MemberAddListPartsView row = null;
            // The friend's row appearing means the invite list has loaded.
            Assert.True(Game.RunUntil(() => (row = Object.FindObjectsOfType<Alice.View.Chat.MemberAddListPartsView>().FirstOrDefault(r => r.Name == "Kai")) != null), StandInPlayer.DumpTree());
            // Picking the friend adds them to the group being created.
            row.SelectMember();
            // Confirming the settings moves on to the name popup.
            Shown<Alice.View.Chat.GroupChatSettingPopupView>().SendGroupChatSetting();
            var nameInput = Shown<Alice.View.Chat.GroupNameInputPopupView>();
            // The name is typed into the field found by its name under the shown popup.
            nameInput.transform.Find("groupNameValueInput").GetComponent<InputField>().text = "Raiders";
            // Sending the name starts the chain of creating the room, adding the member and
            // entering the room.
            nameInput.SendNameInput();

            // The chat object whose entered room and room map show the result.
            var chat = controller.GetComponent<Alice.Controller.Chat.ChatControllerExtension>().chat;
            // The new room, 20, is both entered and joined over the reflector before the requests
            // are checked.
            Assert.True(Game.RunUntil(() => chat.EnteredRoomId == 20 && chat.RoomMap[20].ReflectorRoom?.HasJoinedRoom == true), string.Join("\n", Game.Requests()));
            // Group rooms go out as roomType 1 together with the typed name.
            Assert.Contains("\"roomType\":1,\"roomName\":\"Raiders\"", Game.Request("api/chat/create_room").Body);
            // The picked friend, user 8, is added to room 20 as a one-item list.
            Assert.Contains("\"roomId\":20,\"addUserIdList\":[8]", Game.Request("api/chat/add_room_user").Body);
            // Backslashes are removed as in the guild test, because the room id is escaped inside
            // the body.
            Assert.Contains("\"room_id\":\"chat_room_20\"", Game.Request("json/venus/join_room").Body.Replace("\\", ""));
            // The group list shows the new room.
            Assert.True(Game.RunUntil(() => Object.FindObjectsOfType<Alice.View.Chat.GroupChatTopPartsView>().Any(r => r.RoomId == 20)), StandInPlayer.DumpTree());
            // The row shows the typed group name.
            Assert.Contains("Raiders", Game.Texts());
        }

        [Fact]
        public void GroupChatInviteRowsFollowTheRoomMemberLimitNotTheJoinedRoomLimit()
        {
            // A joined-room limit of 2 is set far below the 32-user room limit, to tell the two
            // limits apart.
            var top = OpenChat("chat-group", maxJoinedRooms: 2);
            Game.AddPagePopup<Alice.View.Chat.GroupChatSettingPopupView>(Alice.Controller.Common.BaseController.Instance, "GroupChatSettingPopup");
            // The first poll shows the chat is ready before the settings popup opens.
            Assert.True(Game.RunUntil(() => Game.Request("api/chat/get_new_message") != null));

            // Kai picked: two in the new group, far below the 32 members a room takes.
            top.ShowChatPopup("GroupChatSettingPopup");
            Alice.View.Chat.MemberAddListPartsView row = null;
            // The friend's row is the one to pick.
            Assert.True(Game.RunUntil(() => (row = Object.FindObjectsOfType<Alice.View.Chat.MemberAddListPartsView>().FirstOrDefault(r => r.Name == "Kai")) != null), StandInPlayer.DumpTree());
            // After one pick, the group holds two members.
            row.SelectMember();
            // The add button stays enabled: with two members against 32 per room, the pick is
            // judged by the member limit, and the joined-room limit of 2 does not disable it.
            Assert.True(((Button)typeof(Alice.View.Chat.MemberAddListPartsView).GetField("addButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(row)).interactable);
        }

        [Fact]
        public void GroupChatRefusesANewGroupAtTheJoinedRoomLimit()
        {
            // A joined-room limit of 1, while the data already has the player in room 20, so the
            // player is at the limit.
            var top = OpenChat("chat-group", maxJoinedRooms: 1);
            Assert.True(Game.RunUntil(() => Game.Request("api/chat/get_new_message") != null));
            // The group tab lists the one room the player is in.
            top.SetSelectedTabPage((int)Alice.View.Chat.NormalChatTopPopupView.PageType.Group);
            // Room 20's row appearing confirms the player counts as joined in one room.
            Assert.True(Game.RunUntil(() => Object.FindObjectsOfType<Alice.View.Chat.GroupChatTopPartsView>().Any(r => r.RoomId == 20)), StandInPlayer.DumpTree());

            // Opening the settings popup is where the limit is checked.
            top.ShowChatPopup("GroupChatSettingPopup");

            // The refusal notice is matched by its opening words only.
            Assert.True(Game.RunUntil(() => Game.Texts().Any(t => t.StartsWith("由於最多只能加入50個聊天室群組"))), StandInPlayer.DumpTree());
            // Ten frames leave time for a friend list request that should not be sent.
            StandInPlayer.RunFrames(10);
            // No relationship request was made, so the invite list never started loading.
            Assert.Null(Game.Request("api/relationship/get_relationship_data"));
        }

        [Fact]
        public void DirectChatFromAFriendsProfileCreatesTheirRoomAndShowsASentMessageWhenTheReflectorCastsItBack()
        {
            // Kai's profile, as a friend row hands it to the profile screen.
            Open("ProfileTop", "chat-direct", () => { ChatPlayer(); ProfileMasters(); }, () =>
            {
                ProfileAvatar();
                Game.Find<Alice.Controller.Profile.ProfileTopController>().Initialize(new Alice.Controller.Profile.ProfileTopController.InitialData { aliceProfileDataRes = new Alice.Net.Http.Profile.GetAliceProfileDataRes { userId = 8, playerId = 5008, userName = "Kai", level = 30, currentCharacterMstId = 101, appealWeaponCardMstId = 3001, relationship = "FRIEND" } });
            });
            // The friend's name on screen is the sign that the profile has been built.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Kai")), StandInPlayer.DumpTree());
            // The chat config and the chat top are set up only now, after the profile scene,
            // because the profile's chat button needs them.
            var top = ChatTop();

            // The chat button is pressed with true.
            Game.Find<Alice.Controller.Profile.ProfileTopController>().OnChatButtonClicked(true);

            // No room with Kai yet: one is made, Kai added, and it is entered over the reflector.
            var chat = Alice.Controller.Common.BaseController.Instance.GetComponent<Alice.Controller.Chat.ChatControllerExtension>();
            // With no existing room for this friend, room 30 is created, entered and joined; the
            // null check covers the extension before its chat is set.
            Assert.True(Game.RunUntil(() => chat.chat?.EnteredRoomId == 30 && chat.chat.RoomMap[30].ReflectorRoom?.HasJoinedRoom == true), string.Join("\n", Game.Requests()));
            // A direct room contact lookup for user 8 comes first.
            Assert.Contains("\"addUserId\":8", Game.Request("api/chat/get_direct_room_contact").Body);
            // Direct rooms go out as roomType 0, named with an underscore followed by the other
            // user's id, "_8".
            Assert.Contains("\"roomType\":0,\"roomName\":\"_8\"", Game.Request("api/chat/create_room").Body);
            // The friend is added to the new room 30.
            Assert.Contains("\"roomId\":30,\"addUserIdList\":[8]", Game.Request("api/chat/add_room_user").Body);
            // The room is joined over the reflector under the prefixed id.
            Assert.Contains("\"room_id\":\"chat_room_30\"", Game.Request("json/venus/join_room").Body.Replace("\\", ""));
            // The shown chat top's direct chat header carries the friend's name.
            Assert.Equal("Kai", Shown(top).transform.Find("directChatNameText").GetComponent<Text>().text);

            // Sent as soon as the room is joined.
            chat.OnSendMessage("Hi Kai", Alice.View.Chat.MessageType.Message);

            // The message appears once it comes back from the reflector.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Hi Kai")), StandInPlayer.DumpTree());
            // The room id goes out as the string "30".
            Assert.Contains("\"roomId\":\"30\",\"data\":\"Hi Kai\"", Game.Request("json/chat/send_text_message").Body);
        }

        [Fact]
        public void UserTitleSelectListsTheOwnTitlesAndSetsTheChosenOne()
        {
            // Two titles, 5 and 6, both named in the masters, so both rows have text.
            Open("UserTitleSelect", "user-title", () =>
            {
                Game.Master(new Alice.Data.Mst.UserTitleMstRecord { userTitleMstId = 5, name = "Hero" });
                Game.Master(new Alice.Data.Mst.UserTitleMstRecord { userTitleMstId = 6, name = "Sage" });
            }, () => Game.Find<Alice.Controller.Profile.UserTitleSelectController>().Initialize(new Alice.Controller.Profile.UserTitleSelectController.InitialData(1)));
            // The controller is found after the load, since the Initialize call inside the
            // callback only reaches it there.
            var controller = Game.Find<Alice.Controller.Profile.UserTitleSelectController>();
            // The second title appearing is the sign that the list has been built.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Sage")), StandInPlayer.DumpTree());
            Assert.Contains("Hero", Game.Texts());
            // The screen's heading text.
            Assert.Contains("個人稱號設定", Game.Texts());

            // Choosing title 6 is sent with null as the second argument.
            controller.OnClickUserSetTitleButton(6, null);

            // "Title set" is the confirmation text, shown after the server answers.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Title set")), StandInPlayer.DumpTree());
            // The request names the chosen title's id.
            Assert.Contains("\"userTitleMstId\":6", Game.Request("api/profile/set_user_title").Body);
        }

        /// <summary>The medal trade top with an open and a closed series (42 gold medals owned; the open one trades 10 medals for a ticket, 5 times at most).</summary>
        static void OpenMedalTradeTop(string data, double seriesSecondsLeft = 86400)
        {
            // Times are relative to the local clock: Spring runs from a day ago to
            // seriesSecondsLeft from now, and Winter ended a day ago. A short seriesSecondsLeft
            // lets a test watch the series end while it runs.
            Open("MedalTradeTop", data, () =>
            {
                // The medal item, 900, with a cap high enough that it never limits a test.
                Game.Master(new Alice.Data.Mst.ItemMstRecord { itemMstId = 900, name = "Gold medal", maxNum = 99999 });
                Game.Master(new Alice.Data.Mst.MedalTradeSeriesMstRecord { medalTradeSeriesMstId = 1, name = "Spring", itemMstId = 900, startTime = System.DateTime.Now.AddDays(-1), endTime = System.DateTime.Now.AddSeconds(seriesSecondsLeft) });
                Game.Master(new Alice.Data.Mst.MedalTradeSeriesMstRecord { medalTradeSeriesMstId = 2, name = "Winter", itemMstId = 900, startTime = System.DateTime.Now.AddDays(-9), endTime = System.DateTime.Now.AddDays(-1) });
                // The one trade is open for a day either side of now. It costs 10 medals for one
                // of object 901 and can be made 5 times.
                Game.Master(new Alice.Data.Mst.MedalTradeMstRecord { medalTradeMstId = 1, medalTradeSeriesMstId = 1, name = "Ticket", objectType = 3, objectId = 901, num = 1, itemMstId = 900, medalNum = 10, maxTradeCount = 5, startTime = System.DateTime.Now.AddDays(-1), endTime = System.DateTime.Now.AddDays(1) });
                // A pickup entry for the open series.
                Game.Master(new Alice.Data.Mst.MedalTradePickupMstRecord { medalTradePickupMstId = 1, medalTradeSeriesMstId = 1 });
                Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 1, name = "Card" });
                Game.Master(new Alice.Data.User.UserDataRecord { userId = 1, name = "Alice" });
            });
        }

        [Fact]
        public void MedalTradeTopListsTheSeriesWithTheOwnedMedalsAndOpensOnlyOneInItsPeriod()
        {
            // The top scene with both series listed.
            OpenMedalTradeTop("medal-trade");
            // The controller takes the series buttons' clicks.
            var controller = Game.Find<Alice.Controller.MedalTrade.MedalTradeTopController>();
            // The closed series is listed too, just not openable.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Winter")), StandInPlayer.DumpTree());
            Assert.Contains("Spring", Game.Texts());
            // The owned medal count comes from the data folder's answer.
            Assert.Contains("42", Game.Texts());
            // Rows without a series model are skipped, so only series rows are kept.
            var rows = Object.FindObjectsOfType<Alice.View.MedalTrade.MedalPartView>().Where(r => r.MedalTradeSeriesMstModel != null).ToArray();

            // Tapping the closed series.
            controller.OnMedalTradeSeriesButtonClick(rows.Single(r => r.MedalTradeSeriesMstModel.medalTradeSeriesMstRecord.name == "Winter"));
            // Ten frames leave time for a scene change that should not happen.
            StandInPlayer.RunFrames(10);
            // No exchange screen opened, so a series outside its period is refused.
            Assert.Null(Game.Find<Alice.Controller.MedalTrade.MedalTradeMainController>());

            // Tapping the open series.
            controller.OnMedalTradeSeriesButtonClick(rows.Single(r => r.MedalTradeSeriesMstModel.medalTradeSeriesMstRecord.name == "Spring"));
            // The exchange screen opens for the series inside its period.
            Assert.True(Game.RunUntil(() => Game.Find<Alice.Controller.MedalTrade.MedalTradeMainController>() != null), StandInPlayer.DumpTree());
        }

        /// <summary>The top's open series chosen, the exchange screen opened on it with the detail and result popups the scene holds.</summary>
        static Alice.Controller.MedalTrade.MedalTradeMainController OpenMedalTradeMain(string data, double seriesSecondsLeft = 86400)
        {
            // The top is opened first, since the exchange screen is reached only from it.
            OpenMedalTradeTop(data, seriesSecondsLeft);
            // The exchange list's row prefab and sort button, whose parts lie deeper than the placeholders go.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
            {
                // The list is looked up before the scene name is checked; a null list also returns
                // early.
                var list = Game.Find<Alice.View.MedalTrade.MedalTradeListScrollView>();
                if (scene.name != "MedalTradeMain" || list == null) return;
                // Each pair holds a private field name and a prefab type. The prefab is loaded
                // from Resources by the type's name, and that component is stored in the field.
                foreach (var (field, part) in new[] { ("medalExchangePartViewPrefab", typeof(Alice.View.MedalTrade.MedalExchangePartView)), ("baseSortingButtonView", typeof(Alice.View.Common.BaseSortingButtonView)) })
                    list.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(list, Resources.Load<GameObject>(part.Name).GetComponent(part));
            };
            // Waits for the series names before a row is chosen.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Spring")), StandInPlayer.DumpTree());
            // The open series row is picked by its series name.
            var row = Object.FindObjectsOfType<Alice.View.MedalTrade.MedalPartView>().Single(r => r.MedalTradeSeriesMstModel?.medalTradeSeriesMstRecord.name == "Spring");
            // The tap moves to the exchange scene, where the handler above fills the list.
            Game.Find<Alice.Controller.MedalTrade.MedalTradeTopController>().OnMedalTradeSeriesButtonClick(row);
            Alice.Controller.MedalTrade.MedalTradeMainController main = null;
            // Polls until the exchange screen's controller exists.
            Assert.True(Game.RunUntil(() => (main = Game.Find<Alice.Controller.MedalTrade.MedalTradeMainController>()) != null), StandInPlayer.DumpTree());
            // The detail, confirm and over popups are registered on the exchange controller, as
            // the scene holds them.
            Game.AddPagePopup<Alice.View.MedalTrade.MedalTradeDetailPopupView>(main, "MedalTradeDetailPopup");
            Game.AddPagePopup<Alice.View.MedalTrade.MedalTradeExchangeConfirmPopupView>(main, "MedalTradeExchangeConfirmPopup");
            Game.AddPagePopup<Alice.View.Common.PopupView>(main, "MedalTradeOverPopup");
            // Ten frames let the screen start before the helper returns.
            StandInPlayer.RunFrames(10);
            return main;
        }

        /// <summary>Opens the detail popup of the first series' medal trade, as its exchange button does.</summary>
        static Alice.View.MedalTrade.MedalTradeDetailPopupView OpenMedalTradeDetail(Alice.Controller.MedalTrade.MedalTradeMainController main)
        {
            // Opens the details of trade 1 with null as its second argument.
            main.OnMedalTradeExchangeDetailPopupButtonClick(1, null);
            Alice.View.MedalTrade.MedalTradeDetailPopupView popup = null;
            // The shown popup is the one with a trade model set, which tells it apart from the
            // empty template.
            Assert.True(Game.RunUntil(() => (popup = Object.FindObjectsOfType<Alice.View.MedalTrade.MedalTradeDetailPopupView>().FirstOrDefault(p => p.MedalTradeMstModel != null)) != null), StandInPlayer.DumpTree());
            return popup;
        }

        [Fact]
        public void MedalTradeExchangeOfAllTakesOnlyWhatTheMedalsPayForAndShowsItSent()
        {
            // This data folder's medal count and exchange answer.
            var main = OpenMedalTradeMain("medal-trade-exchange");
            // The popup shows trade 1's cost and cap.
            var popup = OpenMedalTradeDetail(main);

            // Exchange-all chooses the most whole exchanges the medals pay for, never more than
            // the cap.
            popup.AllExchange();
            // With 42 medals at 10 each, 42 / 10 = 4 whole exchanges. That is under the cap of 5,
            // so the count is 4.
            Assert.Equal(4, popup.MedalExchangeCurrentValue);
            // Confirming sends the chosen count.
            main.OnMedalTradeExchangeValidationButtonClick(popup);

            // The result names the reward with its count, in the x4 form.
            Assert.True(Game.RunUntil(() => Game.Texts().Any(t => t.StartsWith("Ticket (x4)"))), StandInPlayer.DumpTree());
            // The request names trade 1.
            Assert.Contains("\"medalTradeMstId\":1", Game.Request("api/medal_trade/exchange_item").Body);
            // The request's num is the chosen count, 4.
            Assert.Contains("\"num\":4", Game.Request("api/medal_trade/exchange_item").Body);
        }

        [Fact]
        public void MedalTradePlusWithTooFewMedalsForOneExchangeLeavesTheCountAtZeroAndOkOff()
        {
            // 5 medals owned, one exchange costs 10.
            var main = OpenMedalTradeMain("medal-trade-few");
            // The detail popup for trade 1.
            var popup = OpenMedalTradeDetail(main);

            // Pressing plus once.
            popup.PlusExchange();

            // With 5 medals, 5 / 10 = 0 whole exchanges, so plus cannot raise the count.
            Assert.Equal(0, popup.MedalExchangeCurrentValue);
            // The OK button's inner Button, read from the private field of the CommonButtonView,
            // is disabled at a count of 0.
            Assert.False(((Button)typeof(Alice.View.Common.CommonButtonView).GetField("button", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(popup.okButton)).interactable);
        }

        [Fact]
        public void MedalTradeExchangeAfterTheSeriesEndedSaysSoAndSendsNothing()
        {
            // The open series ends 3 seconds after the masters are registered.
            var main = OpenMedalTradeMain("medal-trade-exchange", seriesSecondsLeft: 3);
            // The detail popup is opened straight away, while the series is still open.
            main.OnMedalTradeExchangeDetailPopupButtonClick(1, null);
            Alice.View.MedalTrade.MedalTradeDetailPopupView popup = null;
            // The popup with a model set is the shown one.
            Assert.True(Game.RunUntil(() => (popup = Object.FindObjectsOfType<Alice.View.MedalTrade.MedalTradeDetailPopupView>().FirstOrDefault(p => p.MedalTradeMstModel != null)) != null));
            // Plus raises the count to 1 while the series is still open.
            popup.PlusExchange();
            // The series' end passes while the popup is open.
            var end = System.DateTime.Now.AddSeconds(3);
            // Each frame sleeps 10 ms, for up to 1000 frames, until server time passes the
            // deadline, so the series has ended in real time.
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(10); return Aries.Http.Util.ServerTime.Now > end; }, 1000));

            // Confirming after the end.
            main.OnMedalTradeExchangeValidationButtonClick(popup);

            // The over popup is matched by its name prefix, since shown copies can carry a suffix,
            // and it must be active.
            Assert.True(Game.RunUntil(() => Object.FindObjectsOfType<Alice.View.Common.PopupView>().Any(p => p.name.StartsWith("MedalTradeOverPopup") && p.gameObject.activeInHierarchy)), StandInPlayer.DumpTree());
            // Ten frames leave time for an exchange request that should not be sent.
            StandInPlayer.RunFrames(10);
            // Nothing was exchanged after the series ended.
            Assert.DoesNotContain("api/medal_trade/exchange_item", Game.Requests());
        }

        [Fact]
        public void OptionCameraZoomSwitchesAreSavedAndTakenByTheBattle()
        {
            // The options scene needs a character master and the push notification config before
            // it loads.
            Open("Option", "option", () =>
            {
                Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101" });
                // The push config is set up before the scene reads it.
                Alice.Util.NotificationHelper.initPushNotificationConfigRes();
            }, () =>
            {
                // The scene's energy mode toggles (low, medium, high) and push notification toggles.
                Parts<Alice.View.Option.EnergySettingView, Alice.View.Option.EnergySettingToggle>("settingToggleList", 3);
                // Eight notification toggles, as the notification view holds them.
                Parts<Alice.View.Option.NotificationSettingView, Alice.View.Option.NotificationSettingToggle>("settingToggleList", 8);
            });
            // The controller takes the slider changes.
            var controller = Game.Find<Alice.Controller.Option.OptionController>();
            // The user data request shows that the options have loaded their settings.
            Assert.True(Game.RunUntil(() => Game.Request("api/user/get_user_data") != null));
            // Five frames let the screen show what it received.
            StandInPlayer.RunFrames(5);
            // Text that only the fully built options screen shows.
            Assert.Contains("下載完整檔案", Game.Texts());

            // Quest camera zoom is switched on.
            controller.OnUpdateSlider(Alice.View.Option.OptionType.QuestCameraZoom, true);
            // GvG camera zoom is switched off, so the two switches are checked against opposite
            // values.
            controller.OnUpdateSlider(Alice.View.Option.OptionType.GvgCameraZoom, false);

            // The battle reads these static config values, so they must change at once.
            Assert.True(Alice.Config.Battle.BattleConfig.QuestCameraZoom);
            Assert.False(Alice.Config.Battle.BattleConfig.GvgCameraZoom);
            // The saved config value records the quest zoom as on.
            Assert.True(Alice.Data.OptionSetting.QuestCameraZoomConfigValue.GetValue<Alice.Data.OptionSetting.QuestCameraZoomConfigValue>().isZoom);
        }

        [Fact]
        public void OptionEnergyModeTappedOnSwitchesTheSavedModeOff()
        {
            // Declared outside so the callback's toggles stay reachable afterwards.
            Alice.View.Option.EnergySettingToggle[] toggles = null;
            // The same masters as the zoom test.
            Open("Option", "option", () =>
            {
                Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101" });
                Alice.Util.NotificationHelper.initPushNotificationConfigRes();
            }, () =>
            {
                // The notification toggles are filled from prefabs as before.
                Parts<Alice.View.Option.NotificationSettingView, Alice.View.Option.NotificationSettingToggle>("settingToggleList", 8);
                // The scene's energy mode toggles (low, medium, high) under the view: each knows the view and its mode, and its switch calls it.
                var view = Game.Find<Alice.View.Option.EnergySettingView>();
                // Each toggle is instantiated under the view. A prefab asset's component is not
                // used directly.
                toggles = Enumerable.Range(0, 3).Select(i => Object.Instantiate(Resources.Load<GameObject>("EnergySettingToggle" + i), view.transform).GetComponent<Alice.View.Option.EnergySettingToggle>()).ToArray();
                // The view's private toggle list points at these copies.
                Game.Set(view, "settingToggleList", toggles);
                for (int i = 0; i < 3; i++)
                {
                    // A local copy for the listener below, so each lambda keeps its own toggle.
                    var toggle = toggles[i];
                    // Each toggle knows its view, which it reports to.
                    Game.Set(toggle, "energySetting", view);
                    // Index 0, 1 and 2 cast to EnergyMode. Low is index 0, as the later check of
                    // CurrentModeOn shows.
                    Game.Set(toggle, "energyMode", (Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode)i);
                    // Any change of the switch calls the toggle's handler, which makes the switch
                    // the scene's wiring.
                    toggle.EnergyToggle.onValueChanged.AddListener(on => toggle.SetNotificationSettingValue());
                }
            });
            // The settings have loaded once the user data request has gone out.
            Assert.True(Game.RunUntil(() => Game.Request("api/user/get_user_data") != null));
            // Frames to show the loaded mode.
            StandInPlayer.RunFrames(5);
            // The default (medium) mode is on.
            Assert.True(toggles[1].EnergyToggle.isOn);

            // Tapping the low toggle with null event data.
            toggles[0].EnergyToggle.OnPointerClick(null);

            // Only low is on, so the modes exclude one another.
            Assert.Equal(new[] { true, false, false }, toggles.Select(t => t.EnergyToggle.isOn));
            // The toggle that is on is locked, and the other two stay tappable.
            Assert.Equal(new[] { false, true, true }, toggles.Select(t => t.EnergyToggle.interactable));
            // The view reports Low as the current mode.
            Assert.Equal(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Low, Game.Find<Alice.View.Option.EnergySettingView>().CurrentModeOn);
        }

        /// <summary>The profile's character and weapon card, as the master data download leaves them.</summary>
        static void ProfileMasters()
        {
            // The profile's character, marked available.
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101", isAvailable = true });
            // The weapon card the profile shows off.
            Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 3001, name = "Sword", weaponType = 1 });
        }

        /// <summary>The avatar prefab's animator controllers (one a weapon type) and spine atlas and skeleton, as the scene holds them.</summary>
        static void ProfileAvatar()
        {
            // Public and private instance fields, for the field lookups below.
            var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // The avatar prefab the profile parts hold, read through its private field.
            var prefab = (GameObject)typeof(Alice.View.Profile.ProfileTopParts).GetField("uiAvatarSpine", flags).GetValue(Game.Find<Alice.View.Profile.ProfileTopParts>());
            // The prefab's avatar component is patched in place, so each copy made from it carries
            // these values.
            var avatar = prefab.GetComponent<Alice.View.Character.SpineAvatar>();
            // Each of the three numbered field sets is filled.
            foreach (int i in new[] { 1, 2, 3 })
            {
                // Eight empty override controllers per list stand in for the scene's animator
                // controllers.
                typeof(Alice.View.Character.SpineAvatar).GetField("characterAnimatorList" + i, flags).SetValue(avatar, Enumerable.Range(0, 8).Select(_ => new AnimatorOverrideController()).ToArray());
                // Each pair is an empty text asset and one holding "{}".
                typeof(Alice.View.Character.SpineAvatar).GetField("atlasAssetskeletonAsset" + i, flags).SetValue(avatar, new[] { new TextAsset(""), new TextAsset("{}") });
            }
        }

        [Fact]
        public void ProfileTopShowsTheOwnProfileFromTheServer()
        {
            // The own profile, with the masters and the avatar ready before start-up.
            Open("ProfileTop", "profile", ProfileMasters, ProfileAvatar);

            // The profile's message text shows that the answer has been applied.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Hello all")), StandInPlayer.DumpTree());
            // The number is shown with a thousands separator.
            Assert.Contains("12,345", Game.Texts());
            Assert.Contains("Alice", Game.Texts());
            // The profile is asked for by target user 1.
            Assert.Contains("\"targetUserId\":1", Game.Request("api/profile/get_alice_target_profile_data").Body);
        }

        [Fact]
        public void ProfileTopTheServerRefusesShowsTheErrorAndLiftsTheMask()
        {
            // This data folder refuses the profile.
            Open("ProfileTop", "profile-refused", ProfileMasters, ProfileAvatar);

            // The server's error text is shown.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("no such profile")), StandInPlayer.DumpTree());
            // The event mask is lifted after the error, so the screen still takes input.
            Assert.True(Game.RunUntil(() => !Alice.View.Common.EventMaskCanvas.Instance.CheckIsMask()));
        }

        /// <summary>The player ID popup, as its page popup shows it under the popup list, with its input field.</summary>
        static Alice.View.Friend.FriendIdSearchPopupParts PlayerIdPopup(out InputField input)
        {
            // The popup's parts component comes from the Resources prefab.
            var popup = Resources.Load<GameObject>("FriendIdSearchPopup").GetComponent<Alice.View.Friend.FriendIdSearchPopupParts>();
            // The input field is named as the scene holds it.
            input = new GameObject("playerIdInputField").AddComponent<InputField>();
            // Parenting the input under the popup list puts it where the popups are shown.
            input.transform.SetParent(Game.Find<Alice.View.Common.PopupList>().transform);
            // The popup sits beside its input field under the same parent.
            popup.transform.SetParent(input.transform.parent);
            // The field is handed out through the out parameter, so the test sets the typed id.
            return popup;
        }

        [Fact]
        public void FriendAddSearchesAFullPlayerIdAndOpensTheResultButRefusesAShortOne()
        {
            // The searched player's character master.
            Open("FriendAdd", "friend-search", () => Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101" }));
            var controller = Game.Find<FriendAddController>();
            // The popup and its input, placed under the popup list.
            var popup = PlayerIdPopup(out InputField input);

            // Eight digits, one short of a full ID.
            input.text = "12345678";
            // The popup is passed in, and the typed ID is read from its input.
            controller.OnSearchFriend(popup);
            StandInPlayer.RunFrames(5);
            // The notice asks for a 9-character ID.
            Assert.Contains("請輸入9個字的ID", Game.Texts());
            // No search request went out for the short ID.
            Assert.Null(Game.Request("api/relationship/get_search_friend_data"));

            // Nine digits, a full ID.
            input.text = "123456789";
            controller.OnSearchFriend(popup);

            // The result screen opens and shows the found player.
            Assert.True(Game.RunUntil(() => Game.Find<FriendSearchResultController>() != null && Game.Texts().Contains("Rin")), StandInPlayer.DumpTree());
            // The search request carries the typed ID.
            Assert.Contains("123456789", Game.Request("api/relationship/get_search_friend_data").Body);
        }

        [Fact]
        public void FriendAddSearchOfAnUnknownPlayerSaysSoInThePopup()
        {
            // This data folder answers the search with no player.
            Open("FriendAdd", "friend-search-missing");
            var popup = PlayerIdPopup(out InputField input);
            // A full 9-digit ID, so the length check passes.
            input.text = "987654321";

            Game.Find<FriendAddController>().OnSearchFriend(popup);

            // The not-found notice is shown in the popup.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("找不到對象玩家，請輸入正確ID")), StandInPlayer.DumpTree());
            // No result screen is opened for a player who was not found.
            Assert.Null(Game.Find<FriendSearchResultController>());
        }

        [Fact]
        public void MuseumLibraryOffersOnlyTheOpenedStoriesAndOpensTheChosenOne()
        {
            // The library menu with the three map rows.
            OpenMuseumLibraryMenu();
            // The list's buttons and grey-out backgrounds are found by name under this transform.
            var list = Game.Find<MuseumLibraryMenuListView>().transform;
            // The quest-real button being hidden is the sign that progress has been applied.
            Assert.True(Game.RunUntil(() => !list.Find("questRealButton").gameObject.activeSelf), StandInPlayer.DumpTree());
            // Its grey-out background is shown in its place.
            Assert.True(list.Find("questRealGreyOutBackGroundImageObj").gameObject.activeSelf);
            // The hatred story is open.
            Assert.True(list.Find("questHatredButton").gameObject.activeSelf);
            // It has no grey-out background.
            Assert.False(list.Find("questHatredGreyOutBackGroundImageObj").gameObject.activeSelf);

            // Choosing the hatred story.
            Game.Find<Alice.Controller.Museum.MuseumLibraryMenuController>().OnMuseumLibraryMenuButton(Alice.View.Museum.MuseumLibraryMenuButton.Type.QuestHatred);

            // Story 2 is shown, since the hatred button leads to map 2.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("Story 2")), StandInPlayer.DumpTree());
            // The main story screen has opened.
            Assert.NotNull(Game.Find<Alice.Controller.Museum.MuseumMainStoryController>());
            // The progress request is for map 2.
            Assert.Contains("\"questMapMstId\":2", Game.Request("api/museum/get_main_scenario_progress").Body);
        }

        [Fact]
        public void MuseumLibraryBackOpensTheMuseumTopWhoseMainStoryButtonOpensTheLibraryAgain()
        {
            // The library menu on the museum data.
            OpenMuseumLibraryMenu();
            // The mask singleton shows whether input is blocked.
            var mask = RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.View.Common.EventMaskCanvas>.Instance;
            // Both the map list request and the lifted mask are awaited, so the back button is
            // pressed on a ready screen.
            Assert.True(Game.RunUntil(() => Game.Request("api/quest/get_alice_map_list") != null && !mask.CheckIsMask()), StandInPlayer.DumpTree());

            // The back button, pressed as the player presses it.
            new GameObject("backButton").AddComponent<Alice.View.Common.TransitionSceneBackButton>().OnPointerClick(null);

            // Declared outside so the condition can keep the found top.
            Alice.Controller.Museum.MuseumTopController top = null;
            // The top has opened and the library menu has gone.
            Assert.True(Game.RunUntil(() => (top = Game.Find<Alice.Controller.Museum.MuseumTopController>()) != null && Game.Find<Alice.Controller.Museum.MuseumLibraryMenuController>() == null), StandInPlayer.DumpTree());

            // The top's main-story button, as the scene holds it.
            var mainStory = new GameObject("mainStoryButton").AddComponent<Alice.View.Museum.MuseumTopButton>();
            // The button is parented under the top, as the scene holds it.
            mainStory.transform.SetParent(top.transform, false);
            // Its private type is set to MainStory.
            Game.Set(mainStory, "type", Alice.View.Museum.MuseumTopButton.Type.MainStory);
            // Pressed with null event data.
            mainStory.OnPointerClick(null);

            // The library menu loads its list anew and lifts its mask.
            Assert.True(Game.RunUntil(() => Game.Requests().Count(path => path == "api/quest/get_alice_map_list") == 2 && !mask.CheckIsMask()), StandInPlayer.DumpTree());
            // The library menu is back.
            Assert.NotNull(Game.Find<Alice.Controller.Museum.MuseumLibraryMenuController>());
            // The top has left.
            Assert.Null(Game.Find<Alice.Controller.Museum.MuseumTopController>());
        }

        [Fact]
        public void MuseumMainStoryOpensOnlyClearedChaptersAndListsTheirStoriesWithTheUnclearedGreyedOut()
        {
            Alice.View.Museum.MuseumMainStoryListParts[] chapters = null;
            // Chapters come from map 1's area groups 10 and 11.
            Open("MuseumMainStory", "museum-chapters", () =>
            {
                // Map 1 with mapGroup 1.
                Game.Master(new Alice.Data.Mst.AliceQuestMapMstRecord { questMapMstId = 1, mapGroup = 1, mapGroupLv = 1, name = "Impulse" });
                // Two area groups, 10 and 11, each with characterUniqueId 1.
                foreach (var area in new[] { 10, 11 }) Game.Master(new Alice.Data.Mst.AliceQuestAreaGroupMstRecord { questAreaGroupMstId = area, questMapMstId = 1, characterUniqueId = 1, questAreaMstId = area });
                // Area 10 holds stages 100 and 101.
                Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 100, questAreaMstId = 10, name = "Rabbit hole" });
                Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 101, questAreaMstId = 10, name = "Tea party" });
                // Area 11 holds stage 110.
                Game.Master(new Alice.Data.Mst.QuestStageMstRecord { questStageMstId = 110, questAreaMstId = 11, name = "Croquet" });
                // Each stage gets a scenario with id stage × 10, so 100 gets 1000, 101 gets 1010
                // and 110 gets 1100.
                foreach (var stage in new[] { 100, 101, 110 }) Game.Master(new Alice.Data.Mst.AliceQuestScenarioMstRecord { questScenarioMstId = stage * 10, questStageMstId = stage, characterUniqueId = 1, scenarioType = (int)Alice.Model.QuestOutBattle.QuestScenarioType.Scenario });
            }, () =>
            {
                // The scene's two chapter rows (each a button on its parts), their closed story lists, the title sprite of the first character and each character list's buttons.
                const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // The view's private arrays are filled here.
                var view = Game.Find<MuseumMainStoryListView>();
                // Two chapter parts from Resources prefabs named with their index.
                chapters = Enumerable.Range(0, 2).Select(i => Resources.Load<GameObject>("MuseumMainStoryListParts" + i).GetComponent<Alice.View.Museum.MuseumMainStoryListParts>()).ToArray();
                // Each chapter's button sits on its parts object.
                var buttons = chapters.Select(c => c.GetComponent<Alice.View.Museum.MuseumMainStoryListButton>()).ToArray();
                // Each button is pointed at its own parts.
                for (int i = 0; i < 2; i++) typeof(Alice.View.Museum.MuseumMainStoryListButton).GetField("museumMainStoryListParts", any).SetValue(buttons[i], chapters[i]);
                // The view's chapter parts array.
                typeof(MuseumMainStoryListView).GetField("museumMainStoryListPartsList", any).SetValue(view, chapters);
                // The view's chapter button array.
                typeof(MuseumMainStoryListView).GetField("museumMainStoryListButtonList", any).SetValue(view, buttons);
                // Two story list scroll views.
                var lists = Enumerable.Range(0, 2).Select(i => Resources.Load<GameObject>("scenarioButtonListScrollView" + i)).ToArray();
                // The ScrollRect result is thrown away. Each list is deactivated so that it starts
                // closed.
                foreach (var list in lists) { list.GetComponent<ScrollRect>(); list.SetActive(false); }
                // The view's story list array.
                typeof(MuseumMainStoryListView).GetField("scenarioButtonListScrollView", any).SetValue(view, lists);
                // Every character list in the scene gets the single button prefab.
                foreach (var characters in Object.FindObjectsOfType<Alice.View.Museum.MuseumCharacterListScrollView>())
                    typeof(Alice.View.Museum.MuseumCharacterListScrollView).GetField("museumCharaterButton", any).SetValue(characters, new[] { Resources.Load<GameObject>("MuseumCharaterButton").GetComponent<Alice.View.Museum.MuseumCharaterButton>() });
                // A title sprite for the first character.
                typeof(MuseumMainStoryListView).GetField("museumMainStoryListTitlePartsSprite", any).SetValue(view, new[] { Resources.Load<Sprite>("museum_title_1") });
            });
            // The second chapter being disabled shows that progress has been applied.
            Assert.True(Game.RunUntil(() => chapters[1].GetComponent<Button>().interactable == false), StandInPlayer.DumpTree());
            // The first chapter is open.
            Assert.True(chapters[0].GetComponent<Button>().interactable);
            // The progress request is for map 1.
            Assert.Contains("\"questMapMstId\":1", Game.Request("api/museum/get_main_scenario_progress").Body);

            // The first chapter is opened through its button.
            chapters[0].GetComponent<Alice.View.Museum.MuseumMainStoryListButton>().Execute(Game.Find<Alice.Controller.Museum.MuseumMainStoryController>());

            // The story buttons under chapter 0.
            Alice.View.Museum.MuseumMainStoryScenarioButton[] stories = null;
            // Two stories, one for each of area 10's stages, counted with inactive children
            // included.
            Assert.True(Game.RunUntil(() => (stories = chapters[0].GetComponentsInChildren<Alice.View.Museum.MuseumMainStoryScenarioButton>(true)).Length == 2), StandInPlayer.DumpTree());
            // The story names come from the stage masters, in stage order.
            Assert.Equal(new[] { "Rabbit hole", "Tea party" }, stories.Select(b => b.transform.Find("scenarioButtonText").GetComponent<Text>().text));
            // The first story is open and the second is greyed out.
            Assert.Equal(new[] { true, false }, stories.Select(b => b.GetComponent<Button>().interactable));

            // Opening the first story.
            stories[0].Execute(Game.Find<Alice.Controller.Museum.MuseumMainStoryController>());
            // The scenario screen has opened.
            Assert.True(Game.RunUntil(() => Game.Find<Alice.Controller.QuestOutBattle.ScenarioController>() != null), StandInPlayer.DumpTree());
        }

        [Fact]
        public void MuseumCharacterListInitializedAgainOnTheSelectedCharacterScrollsToItAsTheFirstTime()
        {
            // Only the boot is needed, since this test builds its own list.
            Game.BootAfterLogin("museum");
            // A bare scroll view, built without a scene.
            var view = new GameObject("characterListScrollView");
            // The content's position is what the test checks.
            var content = new GameObject("content").AddComponent<RectTransform>();
            // The ScrollRect scrolls this content.
            view.AddComponent<ScrollRect>().content = content;
            // The row of three character buttons, each 100 wide.
            var buttons = Enumerable.Range(0, 3).Select(i =>
            {
                // Button i comes from the Resources prefab MuseumCharaterButton0, 1 or 2.
                var button = Resources.Load<GameObject>("MuseumCharaterButton" + i).GetComponent<Alice.View.Museum.MuseumCharaterButton>();
                // Each button sits under the content without keeping its world position.
                button.transform.SetParent(content, false);
                // Every button is 100 wide.
                button.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
                // The buttons get character ids 1 to 3.
                Game.Set(button, "characterUniqueId", i + 1);
                return button;
            }).ToArray();
            // The list is added after its buttons exist.
            var list = view.AddComponent<Alice.View.Museum.MuseumCharacterListScrollView>();
            // The list's private button array.
            Game.Set(list, "museumCharaterButton", buttons);
            // One frame lets the list and the buttons start.
            StandInPlayer.RunFrames(1);

            // The first Initialize call on character 3.
            list.Initialize(3);
            // Initializing again on the same character must give the same scroll as the first
            // time.
            list.Initialize(3);

            // Character 3 is the third button, two widths of 100 from the start, so the content
            // moves 2 × 100 = 200 to the left, to x = -200.
            Assert.Equal(-200f, content.localPosition.x);
        }

        [Fact]
        public void BbsSearchListsTheThreadsFoundButRefusesABlankWord()
        {
            // The search scene on its data folder.
            Open("BbsSearchThread", "bbs-search");
            // The controller takes the search word.
            var controller = Game.Find<Alice.Controller.Bbs.BbsSearchThreadController>();

            // A word made only of spaces.
            controller.OnSearchThread("   ");
            // The enter-a-keyword notice is shown.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("請輸入搜尋關鍵字。")));
            // No search request was sent.
            Assert.Null(Game.Request("api/bbs/search_thread"));

            // Spaces around the word check that it is trimmed.
            controller.OnSearchThread(" Raid ");

            // The facade also serves as the result list's data source.
            var list = Game.Find<Alice.View.Bbs.SearchThread.BbsSearchThreadMainViewFacade>();
            // The page counter appearing shows the results have arrived.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("1 / 1")), StandInPlayer.DumpTree());
            // Two threads were found.
            Assert.Equal(2, list.GetNumberOfCells(null));
            // The trimmed word goes out as the title.
            Assert.Contains("\"title\":\"Raid\"", Game.Request("api/bbs/search_thread").Body);
        }

        [Fact]
        public void TipsAchievementButtonSignedOutStartsASignInAnew()
        {
            // The tips scene.
            Open("Tips", "tips");
            // The first-run key is set before the tap, so its removal can be seen.
            PlayerPrefs.SetInt("GameServiceFirstRun", 1);
            // The signed-in and signed-out icons sit under the menu button view.
            var icons = Game.Find<Alice.View.Tips.MenuButtonView>().transform;

            // The achievement button.
            Game.Find<Alice.Controller.TipsController.TipsController>().OnShowAchievementButton();
            // Forty frames let the sign-in attempt finish.
            StandInPlayer.RunFrames(40);

            // The platform sign-in (a stand-in that declines) was asked again from its first run.
            Assert.False(PlayerPrefs.HasKey("GameServiceFirstRun"));
            // Auto sign-in is saved as 0 after the decline, not missing, which would read as -1.
            Assert.Equal(0, PlayerPrefs.GetInt("GPGSAutoLogin", -1));
            // The signed-out icon is shown.
            Assert.True(icons.Find("gamesControllerIconLoggedOut").gameObject.activeSelf);
            // The signed-in icon is hidden.
            Assert.False(icons.Find("gamesControllerIconLoggedIn").gameObject.activeSelf);
        }

        static Alice.Data.Mst.HelpMstRecord Help(int id, int type, int main, int order, string title, bool deleted = false)
        {
            // The same order value is used as both the main and the sub order, so one number sorts
            // a record either way.
            return new Alice.Data.Mst.HelpMstRecord { helpMstId = id, categoryType = type, mainCategoryId = main, mainCategoryOrder = order, subCategoryOrder = order, title = title, isDeleted = deleted };
        }

        [Fact]
        public void HelpListsLiveMainCategoriesInOrderAndOpensTheChosenOnesTopics()
        {
            // Category 1 records are main categories and category 2 records are topics under a
            // main category id.
            Open("Help", "social", () =>
            {
                // Main category 10, "Battle", at order 2.
                Game.Master(Help(1, 1, 10, 2, "Battle"));
                // Main category 20, "Basics", at order 1.
                Game.Master(Help(2, 1, 20, 1, "Basics"));
                // Main category 30 is marked deleted.
                Game.Master(Help(3, 1, 30, 0, "Old", deleted: true));
                // Topics of 20: "Stamina" at order 2.
                Game.Master(Help(4, 2, 20, 2, "Stamina"));
                // "Gold" at order 1.
                Game.Master(Help(5, 2, 20, 1, "Gold"));
                // "Skills" belongs to 10, not 20.
                Game.Master(Help(6, 2, 10, 1, "Skills"));
            });
            // The controller whose children are the list rows.
            var list = Game.Find<Alice.Controller.Help.HelpController>();
            // Rows appearing show that the list has been built.
            Assert.True(Game.RunUntil(() => list.GetComponentsInChildren<Alice.View.Help.HelpItem>().Length > 0));
            // Main categories are sorted by order, Basics (1) before Battle (2), and the deleted
            // one is left out.
            Assert.Equal(new[] { "Basics", "Battle" }, ItemTitles());

            // Main category 20 is opened, fetched from the repository.
            list.OnHelpItemButtonClick(Alice.Model.Help.HelpMstModelRepository.Instance.GetMainCategory(20));

            // The sub screen has opened and has rows.
            Assert.True(Game.RunUntil(() => Game.Find<Alice.Controller.Help.HelpSubController>() != null && ItemTitles().Length > 0));
            // Topics of 20 by order, Gold (1) before Stamina (2); Skills, under 10, is not listed.
            Assert.Equal(new[] { "Gold", "Stamina" }, ItemTitles());
            // The chosen category's name stays on screen.
            Assert.Contains("Basics", Game.Texts());
        }

        static string[] ItemTitles()
        {
            // Each active help item's title, read from its helpItemTitle child.
            return Object.FindObjectsOfType<Alice.View.Help.HelpItem>().Select(i => i.transform.Find("helpItemTitle").GetComponent<Text>().text).ToArray();
        }
    }
}
