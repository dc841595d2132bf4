/*
 * Plays the cleaning mode from the home screen through to its result. OpenHome boots past the
 * login, waits for the config answer, inserts the masters and loads Mypage until its info request
 * goes out. After the cleaning button is pressed, CleanScenes waits for the cleaning managers and
 * fills their serialized fields by reflection. The tests then tap or wait out the waves and check
 * the cleaning API requests, their JSON bodies and the texts on screen. Field throws a
 * NullReferenceException if a private field name no longer matches, because GetField then returns
 * null.
 */
using System.Linq;
using Alice.Manager.Clean;
using Alice.Net.Http.Config;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    public class CleanTests
    {
        /// <summary>
        /// These flags match only private, protected or internal instance fields, so Field cannot
        /// read public or static fields.
        /// </summary>
        const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        /// <summary>The home screen after what the login leaves behind (stored config, the level table, the character and card masters).</summary>
        static Alice.Controller.MyPage.MyPageController OpenHome(string data)
        {
            Game.BootAfterLogin(data);
            // GetConfig's callback sets this flag, and RunUntil advances frames until it is true
            // or its default budget of 600 frames runs out.
            bool configured = false;
            ConfigApi.GetConfig(res => configured = true);
            Assert.True(Game.RunUntil(() => configured));
            // These rows go in after the config and before Mypage loads, so they are in the local
            // database when the screen starts.
            Game.Master(new Alice.Data.Mst.UserLevelupMstRecord { level = 12, levelupExp = 100 });
            Game.Master(new Alice.Data.Mst.CharacterMstRecord { characterMstId = 101, name = "Knight", characterUniqueId = 1, isAvailable = true });
            Game.Master(new Alice.Data.Mst.CardMstRecord { cardMstId = 301, name = "Harp", weaponType = 1 });
            SceneManager.LoadScene("Mypage");
            StandInPlayer.Frame();
            // The request path shows the screen has asked for its data. The 30 frames that follow
            // give the reply time to be applied before the controller is looked up.
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("api/my_page/get_my_page_info_for_alice_11")));
            StandInPlayer.RunFrames(30);
            return Game.Find<Alice.Controller.MyPage.MyPageController>();
        }

        static T Field<T>(object owner, string name)
        {
            // The value is cast to T, so a field of another type throws InvalidCastException
            // instead of returning a wrong object.
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        static Sprite[] Sprites(int count)
        {
            // Builds count sprites, each on its own 1x1 texture. For example, Sprites(12) gives
            // indices 0 to 11.
            return Enumerable.Range(0, count).Select(_ => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero)).ToArray();
        }

        /// <summary>
        /// Once the CleanPlay and CleanUi scenes are loaded, what they hold and the placeholders can't give: the avatar prefab tagged Spine with its
        /// animator controllers and spine files, eleven enemy slots on the enemy layer, the chain-number and countdown sprites
        /// and the effect prefabs.
        /// </summary>
        static Transform[] CleanScenes()
        {
            // Both managers appear only after the cleaning scenes load, so nothing is set until
            // both can be found.
            Assert.True(Game.RunUntil(() => Game.Find<CleanPlayManager>() != null && Game.Find<CleanUiManager>() != null));
            var play = Game.Find<CleanPlayManager>();
            var ui = Game.Find<CleanUiManager>();
            var spine = Field<GameObject>(play, "characterSpine");
            // The tag goes on the object held in CleanPlayManager's characterSpine field, not on a
            // new object.
            spine.tag = "Spine";
            var avatar = spine.GetComponent<Alice.View.Character.SpineAvatar>();
            // Fills the three numbered field sets, characterAnimatorList1 to 3 and
            // atlasAssetskeletonAsset1 to 3, with eight controllers and two text assets each.
            foreach (int i in new[] { 1, 2, 3 })
            {
                Game.Set(avatar, "characterAnimatorList" + i, Enumerable.Range(0, 8).Select(_ => new AnimatorOverrideController()).ToArray());
                Game.Set(avatar, "atlasAssetskeletonAsset" + i, new[] { new TextAsset(""), new TextAsset("{}") });
            }
            var slots = Enumerable.Range(0, 11).Select(i =>
            {
                // The Enemy tag, layer 12 and the sphere collider added below together make the
                // slot reachable by the taps in the first test.
                var slot = new GameObject("EnemySlot" + i) { tag = "Enemy", layer = 12 };
                slot.transform.SetParent(Field<Transform>(play, "enemySlotContainer"));
                // Slots sit one unit apart, from x = -5 for i = 0 to x = 5 for i = 10, all at z =
                // 10. With a 0.4 radius their colliders never overlap, so each tap lands on a
                // single slot.
                slot.transform.position = new Vector3(i - 5, 0, 10);
                slot.AddComponent<Alice.View.Common.BattleEnemyInfo>();
                slot.AddComponent<SphereCollider>().radius = 0.4f;
                return slot.transform;
            }).ToArray();
            // Game.Set searches the base classes too, so the field is found even if it is declared
            // on a parent of CleanPlayManager.
            Game.Set(play, "enemySlot", slots);
            Game.Set(play, "connectNumber", Sprites(12));
            Game.Set(ui, "countDownNumber", Sprites(5));
            var effects = Field<Alice.Manager.BattleCommon.BattleResourceManager>(play, "battleResourceManager");
            effects.DamageEffect = new[] { new GameObject("Damage") };
            effects.EnemyDeath = new[] { new GameObject("Death") };
            // Seven special attack effect objects, named Special0 to Special6.
            effects.SpecialAttckEffect = Enumerable.Range(0, 7).Select(i => new GameObject("Special" + i)).ToArray();
            return slots;
        }

        [Fact]
        public void CleaningButtonPlaysTheWavesToTheResultAndBackHome()
        {
            // The button is pressed before CleanScenes runs, because the cleaning scenes load only
            // after it. CleanScenes then waits for them itself.
            OpenHome("clean").OnCleaningButtonClicked();
            var slots = CleanScenes();
            var play = Game.Find<CleanPlayManager>();

            // The first wave (8 and 3 rare) comes up; each enemy is tapped as the player's finger would.
            Assert.True(Game.RunUntil(() => slots.Count(t => t.childCount > 0) == 11, 1200), string.Join("\n", Game.Requests()));
            StandInPlayer.RunFrames(60);
            var camera = Field<Camera>(play, "frontSpriteCamera");
            foreach (var slot in slots)
            {
                // Projects each slot's world position through the front sprite camera to the point
                // a finger would touch. Each tap is one frame down and one frame up.
                Input.PutFinger(camera.WorldToScreenPoint(slot.position));
                StandInPlayer.Frame();
                Input.LiftFinger();
                StandInPlayer.Frame();
            }
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("api/cleaning/end_wave")));
            // The end_wave body must hold remainTime in the twenties, currentWave 12 and
            // getEnemyDown 11, with the first two keys adjacent and in that order.
            Assert.Matches("\"remainTime\":2\\d,\"currentWave\":12,.*\"getEnemyDown\":11", Game.Request("api/cleaning/end_wave").Body);
            // Eleven enemies' points do not yet fill the special attack gauge.
            Assert.False(Field<bool>(play, "canSpecialSkill"));
            // The wave the server gave next (2 and 1 rare), left standing until time runs out.
            Assert.True(Game.RunUntil(() => slots.Count(t => t.childCount > 0) == 3));

            // The gained-EXP text marks that the result is up. The wait allows up to 1500 frames
            // for the standing wave's time to run out.
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("已獲得41EXP"), 1500));
            // Distinct keeps first-seen order, so this checks the order of the first call of each
            // cleaning API, with repeated calls collapsed.
            Assert.Equal(new[] { "api/cleaning/check", "api/cleaning/start", "api/cleaning/end_wave", "api/cleaning/end" },
                Game.Requests().Where(r => r.StartsWith("api/cleaning/")).Distinct());
            // currentWave in the end request is 13, one above the 12 sent at end_wave.
            Assert.Contains("\"currentWave\":13", Game.Request("api/cleaning/end").Body);
            var result = Field<GameObject>(Game.Find<CleanUiManager>(), "resultPopup").GetComponent<Alice.View.Common.ResultDetail>();
            Assert.Equal("20/20", result.apBefore.text);
            Assert.Equal("40/20", result.apAfter.text);
            Assert.Equal("14", result.killResult.text);

            // The end button is clicked with null event data. The test then needs the home screen
            // back and CleanUi unloaded.
            result.endButton.OnPointerClick(null);
            Assert.True(Game.RunUntil(() => Game.Find<Alice.Controller.MyPage.MyPageController>() != null));
            Assert.False(SceneManager.GetSceneByName("CleanUi").isLoaded);
        }

        [Fact]
        public void CleaningButtonOnATicketAsksToUseOneAndItsOkPlaysWithTheTicket()
        {
            // The clean-ticket data folder gives this run its ticket, while the item master below
            // supplies the ticket's name.
            var home = OpenHome("clean-ticket");
            Game.Master(new Alice.Data.Mst.ItemMstRecord { itemMstId = 9, name = "Clean ticket" });
            // The prefab is put in the home screen's page popup list so the cleaning button can
            // open the confirm popup.
            var prefab = Game.AddPagePopup<Alice.View.MyPage.QuestConfirmPopupParts>(home, "QuestConfirmPopupParts");
            home.OnCleaningButtonClicked();
            Alice.View.MyPage.QuestConfirmPopupParts popup = null;
            // The prefab returned by AddPagePopup is itself a QuestConfirmPopupParts object, so it
            // is excluded and the other instance is taken as the opened popup.
            Assert.True(Game.RunUntil(() => (popup = Object.FindObjectsOfType<Alice.View.MyPage.QuestConfirmPopupParts>().FirstOrDefault(p => p != prefab)) != null));
            Assert.Equal("2", Field<UnityEngine.UI.Text>(popup, "itemCountNumValueText").text);
            Assert.Equal("要使用清除券進行遊戲嗎？", Field<UnityEngine.UI.Text>(popup, "questConfirmText").text);
            // After 30 more frames, neither the CleanController scene nor a start request has
            // appeared, so nothing moves on until OK is pressed.
            StandInPlayer.RunFrames(30);
            Assert.False(SceneManager.GetSceneByName("CleanController").isLoaded);
            Assert.DoesNotContain("api/cleaning/start", Game.Requests());

            // The popup's OK, pressed as the player presses it, loads the cleaning beside the home screen and plays it with the ticket.
            Field<GameObject>(popup, "okButton").GetComponent<Alice.View.MyPage.MyPageUseCleaningTicketButton>().OnPointerClick(null);
            // CleanScenes waits for the managers that OK brings in and fills them while the start
            // request is still awaited.
            CleanScenes();
            Assert.True(Game.RunUntil(() => Game.Requests().Contains("api/cleaning/start")));
            // cleaningType 2 is what distinguishes this ticket play's start body in the assertion.
            Assert.Contains("\"cleaningType\":2", Game.Request("api/cleaning/start").Body);
            Assert.True(Game.RunUntil(() => Game.Texts().Contains("已獲得41EXP"), 1500));
        }
    }
}
