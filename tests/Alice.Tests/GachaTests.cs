/*
 * Drives the gacha and guild box gacha screens from a game booted past the login. Open waits for
 * both the config and the mini tutorial answers, inserts masters and loads the scene. The helpers
 * fill the serialized parts the scenes need and walk each draw by calling the controllers'
 * handlers directly. They also trigger animator state changes through State. OpenSeries must come
 * before DrawToTheRope, because the draw takes its model and remaining count from the series'
 * button. The guild box tests start from OpenGuildBoxGacha and register any further popups before
 * pressing buttons. Assertions read the exec requests' JSON payloads and the texts on screen.
 */
using System;
using System.Linq;
using Alice.Controller.Gacha;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Alice.Tests
{
    public class GachaTests
    {
        /// <summary>What the login leaves behind (net config, server config, mini tutorial flags), then the scene loaded as a transition does.</summary>
        static void Open(string scene, string data, Action masters)
        {
            // Each callback sets its own flag, and both must be true before the masters go in.
            Game.BootAfterLogin(data);
            bool configured = false;
            bool tutored = false;
            Alice.Net.Http.Config.ConfigApi.GetConfig(res => configured = true);
            Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(res => tutored = true);
            Assert.True(Game.RunUntil(() => configured && tutored));
            // Masters are inserted after the login setup and before the scene loads, so the screen
            // finds them when it starts.
            masters();
            SceneManager.LoadScene(scene);
            StandInPlayer.Frame();
        }

        /// <summary>
        /// price is the single draw's cost. The refusal test passes 500, while the other tests pass
        /// 50, which reaches the confirm popup.
        /// </summary>
        static void GachaMasters(int price)
        {
            Game.Master(new Alice.Data.Mst.GachaSeriesMstRecord { gachaSeriesMstId = 1, gachaGroupId = 1, isAlways = true, name = "Wonderland Gacha", priority = 1 });
            // The window opens a day back and closes thirty days ahead, so the draw is on sale
            // whenever the test runs.
            Game.Master(new Alice.Data.Mst.GachaMstRecord { gachaMstId = 11, gachaSeriesMstId = 1, gachaType = 1, gachaName = "Single draw", repeatCount = 1, price = price, startTime = DateTime.Now.AddDays(-1), endTime = DateTime.Now.AddDays(30) });
            Game.Master(new Alice.Data.Mst.GachaPickupMstRecord { gachaPickupMstId = 21, gachaSeriesMstId = 1, objectType = 1, objectId = 501, priority = 1, startTime = DateTime.Now.AddDays(-1), endTime = DateTime.Now.AddDays(30) });
            Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 501, name = "Vorpal Sword", cardType = 1, rarity = 2 });
            // The rest of what the gacha screen reads from the master data download (an empty table sends the player back to the login).
            Game.Master(new Alice.Data.Mst.BannerMstRecord { bannerMstId = 1, type = 1 });
            Game.Master(new Alice.Data.Mst.GachaSpecialRewardMstRecord { gachaSpecialRewardMstId = 1 });
            Game.Master(new Alice.Data.Mst.CardStoryMstRecord { cardStoryMstId = 1, story = "One, two! And through and through." });
            Game.Master(new Alice.Data.Mst.SkillMstRecord { skillMstId = 1 });
            Game.Master(new Alice.Data.Mst.GachaSerifMstRecord { gachaSerifMstId = 1 });
            Game.Master(new Alice.Data.Mst.GachaBonusMstRecord { gachaBonusMstId = 1 });
            Game.Master(new Alice.Data.Mst.ItemMstRecord { itemMstId = 1, name = "Potion" });
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", resourceName = "chara_101", isAvailable = true });
        }

        /// <summary>Fills an inspector array of objects on every such view, as the prefab holds it.</summary>
        static void Objects<TView>(string field, int count) where TView : Component
        {
            // The true argument includes inactive objects, so views on hidden panels are filled
            // too. Each view gets its own array of new objects named field plus index, such as
            // gachaMainTypeImages0 to 3.
            foreach (var view in UnityEngine.Object.FindObjectsOfType<TView>(true))
                typeof(TView).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(view, Enumerable.Range(0, count).Select(i => new GameObject(field + i)).ToArray());
        }

        /// <summary>The prefab at a resources path, holding its view (the placeholder holds none).</summary>
        static T Prefab<T>(string path) where T : Component
        {
            // A missing resource path leaves prefab null, and the next line then throws.
            var prefab = Resources.Load<GameObject>(path);
            return prefab.GetComponent<T>();
        }

        /// <summary>Draws from the gacha's button through its confirm popup (showing the price) and the server's draw, then lets the board leave and pulls the rope.</summary>
        static void DrawToTheRope(GachaAnimationController controller, Alice.Model.Gacha.GachaMstModel model, int remaining, string price)
        {
            controller.OnGachaButtonClick(model, remaining);
            // Waits for any text containing the price, which shows the confirm popup is up. On
            // failure the message joins every text found.
            Assert.True(Game.RunUntil(() => Texts().Any(t => t.Contains(price))), string.Join(" | ", Texts()));
            // Only the popup opened for this draw has InitData set, so the others found are
            // skipped.
            var confirm = UnityEngine.Object.FindObjectsOfType<Alice.View.Gacha.GachaConfirmPopupView>().First(p => p.InitData != null);
            // The confirm click passes the model the popup was opened with, not the button's
            // model.
            controller.OnGachaButtonConfirmClick(confirm.InitData.gachaMstModel, confirm);
            Assert.True(Game.RunUntil(() => Game.Request("api/gacha/gacha_exec") != null));
            // A condition that is never true makes RunUntil run a fixed 30 frames. Its false
            // result is ignored.
            Game.RunUntil(() => false, 30);
            // The exit from the transition state is reported before the entry to the waiting
            // state, in the order the animator would report them.
            State(controller, "PickupToResultTransition", exit: true);
            State(controller, "GachaAnimationWaiting");
            Game.RunUntil(() => false, 10);
            // The downward swipe, with null event data, is the pull on the rope.
            controller.OnSwipe(Alice.Manager.Common.SwipeSurfaceManager.SwipeDirection.Down, null);
        }

        /// <summary>What the scene's animator reports when it enters (or leaves) a state.</summary>
        static void State(Alice.Controller.Common.BaseController controller, string state, bool exit = false)
        {
            // Reuses the controller's Animator, or adds one on the first call.
            var animator = controller.GetComponent<Animator>() ?? controller.gameObject.AddComponent<Animator>();
            animator.Play(state);
            // The layer 0 state info and layer index 0 are handed to the controller's enter or
            // exit handler, as the animator's state callbacks would.
            if (exit) controller.OnExitState(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
            else controller.OnEnterState(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
        }

        /// <summary>
        /// Opens the guild box gacha's top with its item, skill, story and sword masters, once its
        /// reward list has arrived, with the draw's confirm popup in place.
        /// </summary>
        static Alice.Controller.GuildBoxGacha.GuildBoxGachaController OpenGuildBoxGacha(string data)
        {
            Open("GuildBoxGachaTop", data, () =>
            {
                Game.Master(new Alice.Data.Mst.ItemMstRecord { itemMstId = 7, name = "Cheshire Tea" });
                Game.Master(new Alice.Data.Mst.SkillMstRecord { skillMstId = 1, name = "Snicker-snack" });
                Game.Master(new Alice.Data.Mst.CardStoryMstRecord { cardStoryMstId = 1, story = "One, two! And through and through." });
                Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 501, name = "Vorpal Sword", cardType = 1, rarity = 2 });
                // The opening movie was seen on an earlier visit.
                Alice.Data.GuildBoxGacha.GuildGachaConfigValue2.SetGuildGachaConfigValue(new Alice.Data.GuildBoxGacha.GuildGachaConfigValue2 { isFirstTransition = false });
            });
            var controller = Game.Find<Alice.Controller.GuildBoxGacha.GuildBoxGachaController>();
            // Runs right after the scene load and before the reward list request is answered, so
            // the controller works with the rebuilt view.
            Nested(controller, "gachaTransitionView");
            Assert.True(Game.RunUntil(() => Game.Request("api/gacha/get_guild_gacha_reward_list") != null));
            Game.RunUntil(() => false, 30);
            // The confirm popup is registered once the reward list has been answered and 30 more
            // frames have run.
            Game.AddPagePopup<Alice.View.GuildBoxGacha.GuildBoxGachaConfirmPopupView>(controller, "GuildBoxGachaConfirmOKPopup");
            return controller;
        }

        /// <summary>A scene view whose parts nest deeper than the placeholders go, built whole as the scene holds it (before the scene starts).</summary>
        static void Nested(Component owner, string field)
        {
            var f = owner.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var placeholder = (Component)f.GetValue(owner);
            // The copy is made under the same parent before the original is destroyed, and the
            // field is repointed last. This way the controller never holds the destroyed object.
            var view = UnityEngine.Object.Instantiate(placeholder, placeholder.transform.parent);
            UnityEngine.Object.DestroyImmediate(placeholder.gameObject);
            f.SetValue(owner, view);
        }

        static string[] Texts()
        {
            // Unlike Game.Texts, this includes inactive Text components, so hidden panels' texts
            // count too.
            return UnityEngine.Object.FindObjectsOfType<Text>(true).Select(t => t.text).ToArray();
        }

        /// <summary>Opens the gacha top, then the series from its banner; answers the series' single-draw button.</summary>
        static Alice.View.Gacha.GachaOneTimeButtonView OpenSeries(GachaAnimationController controller)
        {
            // Only banners whose series model has been set count, so this waits until the top has
            // bound its series.
            Assert.True(Game.RunUntil(() => Banners().Any()));
            // The pickup's kind images (weapon, special weapon, nightmare, none), as the prefab holds them.
            Objects<Alice.View.Gacha.GachaPickupTypeView>("gachaMainTypeImages", 4);
            // The gacha popups that the scene's view lists, registered as its OnEnable does; their prefabs hold their views.
            controller.OnSetCommonPopup(new[] { "GachaConfirmOKPopup", "GachaRefusePopup" });
            Prefab<Alice.View.Gacha.GachaConfirmPopupView>("Prefab/Alice/Gacha/GachaPopup/GachaConfirmOKPopup");
            Prefab<Alice.View.Gacha.GachaRefusePopupView>("Prefab/Alice/Gacha/GachaPopup/GachaRefusePopup");

            // Opening the first banner's series brings up its draw buttons. The 30 frames that
            // follow let them bind their models.
            controller.OnGachaBannerClick(Banners().First());
            Game.RunUntil(() => false, 30);
            // Includes inactive buttons and takes the first whose model has been set.
            return UnityEngine.Object.FindObjectsOfType<Alice.View.Gacha.GachaOneTimeButtonView>(true).First(b => b.GachaMstModel != null);
        }

        static System.Collections.Generic.IEnumerable<Alice.View.Gacha.GachaBannerView> Banners()
        {
            return UnityEngine.Object.FindObjectsOfType<Alice.View.Gacha.GachaBannerView>().Where(b => b.GachaSeriesModel != null);
        }

        [Fact]
        public void SingleDrawSendsTheGachaAndShowsTheDrawnCardAfterTheAnimation()
        {
            Open("GachaAnimation", "gacha", () => GachaMasters(50));
            var controller = Game.Find<GachaAnimationController>();
            var button = OpenSeries(controller);
            // The pickup master's card name appears on the series screen.
            Assert.Contains("Vorpal Sword", Texts());

            // The animation: the board leaves for the result, the book waits for the pull on the rope, then opens.
            DrawToTheRope(controller, button.GachaMstModel, button.RemainingCount, "50個魔晶石");
            // The single draw waits in the one-book state for the book to open.
            State(controller, "OneBookResultWaiting");

            Assert.True(Game.RunUntil(() => Texts().Contains("已獲得Vorpal Sword。"), 60), string.Join(" | ", Texts()));
            var payload = System.Text.Json.JsonDocument.Parse(Game.Request("api/gacha/gacha_exec").Body).RootElement.GetProperty("payload");
            // 11 and 1 are the gachaMstId and gachaType of the single-draw master inserted by
            // GachaMasters.
            Assert.Equal(11, payload.GetProperty("gachaMstId").GetInt32());
            Assert.Equal(1, payload.GetProperty("gachaType").GetInt32());
        }

        [Fact]
        public void TenDrawOpensTheTenBooksAndShowsTheDrawnCardsInTheirOrder()
        {
            // These nine cards plus the pickup's Vorpal Sword make ten.
            var names = new[] { "Dodo", "Duchess", "Hatter", "Knave", "Lory", "March Hare", "Mock Turtle", "Queen", "Rabbit" };
            Open("GachaAnimation", "gacha-ten", () =>
            {
                GachaMasters(50);
                Game.Master(new Alice.Data.Mst.GachaMstRecord { gachaMstId = 12, gachaSeriesMstId = 1, gachaType = 1, gachaName = "Ten draws", repeatCount = 10, price = 250, startTime = DateTime.Now.AddDays(-1), endTime = DateTime.Now.AddDays(30) });
                // Ids run from 502 for Dodo (i = 0) to 510 for Rabbit (i = 8), in alphabetical
                // order.
                for (int i = 0; i < 9; i++) Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 502 + i, name = names[i], cardType = 1, rarity = 2 });
            });
            var controller = Game.Find<GachaAnimationController>();
            OpenSeries(controller);
            var button = UnityEngine.Object.FindObjectsOfType<Alice.View.Gacha.GachaTenTimesButtonView>(true).First(b => b.GachaMstModel != null);

            // The animation: the board leaves, the ten books wait for the pull on the rope, land, then all are opened, each book's animator reaching its opened state.
            DrawToTheRope(controller, button.GachaMstModel, button.RemainingCount, "250個魔晶石");
            State(controller, "TenBooksResultWaiting");
            // Opening all books needs one open-finished state report per book, ten in all, before
            // the result list is read.
            controller.OnGachaAllBooksAutomaticOpenConfirmClick();
            for (int i = 0; i < 10; i++) State(controller, "gch_book_open_finish_comom");
            Game.RunUntil(() => false, 10);

            var books = Game.Find<GachaAnimationBeforeResultController>().GachaAllBooksResultView;
            // The expected order is not the id order the masters were inserted in. Rabbit (510)
            // comes first and the pickup Vorpal Sword (501) comes last.
            Assert.Equal(new[] { "Rabbit", "Dodo", "Queen", "Duchess", "Mock Turtle", "Hatter", "March Hare", "Knave", "Lory", "Vorpal Sword" }, books.Select(b => b.GachaCardResultView.CardMstModel.Name));
            Assert.True(Game.Find<Alice.View.Gacha.GachaResultView>().GachaAllBooksResultView.gameObject.activeSelf);
            // 12 is the ten-draw master's id, so the ten-draw button's model was sent, not the
            // single draw's.
            Assert.Equal(12, System.Text.Json.JsonDocument.Parse(Game.Request("api/gacha/gacha_exec").Body).RootElement.GetProperty("payload").GetProperty("gachaMstId").GetInt32());
        }

        [Fact]
        public void DrawCostingMoreCrystalsThanTheUserHasShowsTheRefusalAndSendsNothing()
        {
            Open("GachaAnimation", "gacha", () => GachaMasters(500));
            var controller = Game.Find<GachaAnimationController>();
            var button = OpenSeries(controller);

            // Only the draw button is pressed, and nothing is confirmed.
            controller.OnGachaButtonClick(button.GachaMstModel, button.RemainingCount);

            Assert.True(Game.RunUntil(() => Game.Find<Alice.View.Gacha.GachaRefusePopupView>() != null));
            var refusal = Game.Find<Alice.View.Gacha.GachaRefusePopupView>();
            Assert.True(refusal.transform.Find("refuseText").gameObject.activeSelf);
            // The amount text reads 300, not the 500 price.
            Assert.Equal("300", refusal.transform.Find("crystalAmountText").GetComponent<Text>().text);
            Assert.Null(UnityEngine.Object.FindObjectsOfType<Alice.View.Gacha.GachaConfirmPopupView>().FirstOrDefault(p => p.InitData != null));
            // After 30 more frames with no exec request, the refusal has sent nothing, even with
            // time to do so.
            Game.RunUntil(() => false, 30);
            Assert.Null(Game.Request("api/gacha/gacha_exec"));
        }

        [Fact]
        public void GuildBoxGachaDrawSendsTheBoxAndShowsTheGainedItemAfterTheMovie()
        {
            var controller = OpenGuildBoxGacha("guild-box-gacha-draw");

            controller.OnGachaButtonClick();
            // Waits for the guild confirm popup's text and joins all texts into the message on
            // failure.
            Assert.True(Game.RunUntil(() => Texts().Contains("要消費1個眾角色之血\n進行轉蛋嗎？")), string.Join(" | ", Texts()));
            controller.OnGachaPopupOkButtonClick();
            Assert.True(Game.RunUntil(() => Game.Request("api/gacha/guild_gacha_exec") != null));
            // 60 frames let the exec reply start the movie before it is skipped.
            Game.RunUntil(() => false, 60);
            // The draw's movie is skipped.
            controller.SkipMovie();

            Assert.True(Game.RunUntil(() => Texts().Any(t => t.StartsWith("已獲得Cheshire Tea。"))), string.Join(" | ", Texts()));
            var payload = System.Text.Json.JsonDocument.Parse(Game.Request("api/gacha/guild_gacha_exec").Body).RootElement.GetProperty("payload");
            // 3 is not an id from any master inserted here, so it comes from the
            // guild-box-gacha-draw data folder.
            Assert.Equal(3, payload.GetProperty("guildGachaMstId").GetInt32());
        }

        [Fact]
        public void GuildBoxGachaReturningARarePrizeOnAMilestoneDrawShowsTheCrystalsAndTheMilestoneReward()
        {
            var controller = OpenGuildBoxGacha("guild-box-gacha-return");
            // Both popups of the return flow are registered before any button is pressed, because
            // the controller opens them by name later.
            Game.AddPagePopup<Alice.View.GuildBoxGacha.GuildBoxGachaSSConfirmPopUpView>(controller, "GuildBoxGachaSSConfirmPopUp");
            Game.AddPagePopup<Alice.View.GuildBoxGacha.GuildBoxGachaSSCompletePopUpView>(controller, "GuildBoxGachaSSCompletePopUp");
            controller.OnGachaButtonClick();
            // Each handler call is followed by a few frames so the popup it opens is up before the
            // next call.
            Game.RunUntil(() => false, 10);
            controller.OnGachaPopupOkButtonClick();
            Assert.True(Game.RunUntil(() => Game.Request("api/gacha/guild_gacha_exec") != null));
            Game.RunUntil(() => false, 60);
            controller.SkipMovie();
            Game.RunUntil(() => false, 10);

            // The player returns the drawn sword; the draw is the box's first milestone.
            controller.OnGachaResultReturnButtonClick();
            Game.RunUntil(() => false, 10);
            controller.OnGuildBoxGachaConfirmPopupOkButtonClick();
            // Confirming the return sends update_temp_present_data, and the completion popup
            // follows after the reply.
            Assert.True(Game.RunUntil(() => Game.Request("api/gacha/update_temp_present_data") != null));
            Game.RunUntil(() => false, 30);
            controller.OnGuildBoxGachaCompletePopupOkButtonClick();
            // The completion text must start with the returned-weapon crystals and the milestone's
            // Cheshire Tea reward, found among active and inactive texts.
            Assert.True(Game.RunUntil(() => Texts().Any(t => t.StartsWith("將獲得的武器退貨\n獲得3個魔晶石。已獲得「Cheshire Tea」2個\n\n"))), string.Join(" | ", Texts()));
        }
    }
}
