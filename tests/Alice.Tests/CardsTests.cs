/*
 * Drives the card, deck and job screens through whole user flows against the server behind
 * Game.Server, which answers each API call from the data folder a test names. Each test first
 * rebuilds what login and earlier screens leave behind (Prepare, repository singletons,
 * DeckDetailController statics, and scene fields set by reflection or Game.Set). It then loads its
 * scene, calls controller and view handlers as taps would, and waits with Settle until a label's
 * text or a recorded request appears. TextOf reads labels by object name, and Game.Request exposes
 * each request's JSON body, so the assertions check both the screen and what was sent. Setting
 * Game.Server.DataFolder partway through a test changes only the answers that come after it.
 */
using System.Linq;
using Alice.Controller.Common;
using Alice.Net.Http.Mst;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Alice.Tests
{
    public class CardsTests
    {
        /// <summary>
        /// Reaches the scene the way the game does after login: the net config loaded into the AGRoot
        /// helper, the API bindings made, the named master tables, the mini-tutorial state and the
        /// player's own record fetched from the test's data folder, the owned-card cache emptied (so the
        /// screen asks the server), then the scene loaded. The Common scene is the first one because
        /// API answers need a live controller.
        /// </summary>
        static T Open<T>(string scene, string data, params MstApi.MstTable[] tables) where T : BaseController
        {
            // Prepare finishes before the scene loads, so the scene starts with the login state,
            // the master tables and the user record already stored.
            Prepare(data, tables);
            return Load<T>(scene);
        }

        /// <summary>
        /// Each step's RunUntil result is asserted, so a step that does not finish fails the test
        /// at that point instead of letting later steps run on missing data.
        /// </summary>
        static void Prepare(string data, params MstApi.MstTable[] tables)
        {
            Game.BootAfterLogin(data);
            // Every table is requested before any wait; the single wait below covers them all,
            // because it polls MstApi.IsConnection until no master request is pending.
            foreach (var t in tables) MstApi.GetMstList((int)t);
            // The 5 ms sleep gives the off-thread HTTP work time between polls. No limit argument
            // is passed here, unlike in Settle and Load.
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(5); return !MstApi.IsConnection(); }));
            bool tutorials = false;
            // Only the first callback sets the flag, so the wait below succeeds only when that
            // callback runs.
            Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(_ => tutorials = true, null);
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(5); return tutorials; }));
            // Emptying the local card records makes each screen fetch the owned cards from the
            // server. SaleSellsTheSelectedCardsAndShowsTheListAgain counts those fetches.
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.DeleteAll<Alice.Data.Card.CardDataRecord>();
            bool user = false;
            // The player's record is fetched last, after the masters and the tutorial state, and
            // its flag is set the same way.
            Alice.Net.Http.User.UserApi.GetUserData(_ => user = true, null);
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(5); return user; }));
        }

        /// <summary>
        /// Loads a scene and returns its controller once Game.Find can see it, or whatever Find
        /// returns when the limit runs out.
        /// </summary>
        static T Load<T>(string scene) where T : BaseController
        {
            SceneManager.LoadScene(scene);
            // The 5 is the limit handed to RunUntil. Its bool result is not checked here, so
            // callers rely on their own later assertions.
            Game.RunUntil(() => Game.Find<T>() != null, 5);
            // Find runs again after the wait instead of reusing the lambda's result, so the caller
            // gets the controller as it stands once frames have run.
            return Game.Find<T>();
        }

        static string TextOf(Component parts, string name)
        {
            // Passing true includes inactive Text components. A match on either the Text's own
            // object or its parent finds a label such as "moneyValueText" whether the name sits on
            // the Text or on the object holding it. The first match in hierarchy order wins, and
            // when nothing matches, ?. yields null instead of throwing.
            return parts.GetComponentsInChildren<Text>(true).FirstOrDefault(t => t.transform.parent.name == name || t.name == name)?.text;
        }

        /// <summary>Waits for HTTP and database work that finishes off the main thread.</summary>
        static bool Settle(System.Func<bool> done)
        {
            // Each poll sleeps 2 ms, and 1500 is the limit handed to RunUntil. The bool is
            // returned so callers can wrap Settle in Assert.True.
            return Game.RunUntil(() => { System.Threading.Thread.Sleep(2); return done(); }, 1500);
        }

        [Fact]
        public void SaleSellsTheSelectedCardsAndShowsTheListAgain()
        {
            // Only CardMst is loaded. The owned cards come from the server, because Prepare
            // emptied the card cache.
            var sale = Open<CardSaleController>("Sale", "card-sale", MstApi.MstTable.CardMst);
            var header = Game.Find<Alice.View.CardSale.CardSaleHeaderParts>();
            var footer = Game.Find<Alice.View.CardSale.CardSaleFooterParts>();
            // Waiting for the header count "3/100" makes sure the list has loaded before any card
            // is clicked.
            Assert.True(Settle(() => TextOf(header, "materialCountValueText") == "3/100"));

            // Both clicks share 101 as the first argument. Their second arguments, 1 and 2, are
            // what reach the sell request as cardDataIdList [1,2].
            sale.OnClickCard(101, 1);
            sale.OnClickCard(101, 2);
            // Two selections move the footer count from 0/20 to 2/20.
            Assert.Equal("2/20", TextOf(footer, "materialSelectCountValueText"));
            // Contains is used for ">600<" rather than equality, because the money label wraps the
            // number in markup.
            Assert.Contains(">600<", TextOf(footer, "moneyValueText"));

            // The folder is switched before confirming, so the sell answer and the refreshed list
            // come from card-sale-after, while everything loaded so far came from card-sale.
            Game.Server.DataFolder = Game.Data("card-sale-after");
            sale.OnClickCardSaleConfirmOkButton();
            // The count back at 0/20 shows that the selection was cleared once the sale's answers
            // were handled.
            Assert.True(Settle(() => TextOf(footer, "materialSelectCountValueText") == "0/20"));
            Assert.Contains("\"cardDataIdList\":[1,2]", Game.Request("api/card_info/sell_card").Body);
            // The owned cards are fetched twice: once on opening, which happens because Prepare
            // emptied the cache, and once after the sale to show the list again.
            Assert.Equal(2, Game.Requests().Count(p => p == "api/card_info/get_card_data_by_user_id"));
        }

        [Fact]
        public void SaleRefusesALockedCard()
        {
            var sale = Open<CardSaleController>("Sale", "card-sale-locked", MstApi.MstTable.CardMst);
            var header = Game.Find<Alice.View.CardSale.CardSaleHeaderParts>();
            var footer = Game.Find<Alice.View.CardSale.CardSaleFooterParts>();
            // One card is listed ("1/100") before the locked card is clicked.
            Assert.True(Settle(() => TextOf(header, "materialCountValueText") == "1/100"));

            // Card data id 7 is locked in the card-sale-locked data, so the click must not select
            // it.
            sale.OnClickCard(101, 7);

            // Count and money both stay at their empty values. Here the money label is exactly
            // "0", with none of the markup the ">600<" check above relies on.
            Assert.Equal("0/20", TextOf(footer, "materialSelectCountValueText"));
            Assert.Equal("0", TextOf(footer, "moneyValueText"));
        }

        [Fact]
        public void MergeSendsBaseAndMaterialsAndShowsThePreviewAndTheResult()
        {
            // What base selection stores and material selection hands over on its way here.
            Aries.Common.AriesSingleton<Alice.Model.Card.CardDataModelRepository>.Instance.SetCardMergeBaseCardDataId(1);
            // The base id was stored in the repository singleton before opening, because the merge
            // screen sends it as baseCardDataId in both requests.
            var merge = Open<Alice.Controller.CardMerge.CardMergeController>("CardMerge", "card-merge", MstApi.MstTable.CardMst);
            // Initialize hands over material ids 2 and 3, which appear as materialDataIds [2,3] in
            // the pre_merge and merge bodies.
            merge.Initialize(new Alice.Controller.CardMerge.CardMergeController.InitialData(new System.Collections.Generic.List<int> { 2, 3 }));
            var status = Game.Find<Alice.View.CardMerge.CardMergeStatus>();
            // Level 5 shown as the after-level means the pre_merge answer has been displayed. The
            // attack value 180 comes from the same answer.
            Assert.True(Settle(() => TextOf(status, "afterLevelValueText").Contains(">5<")));
            Assert.Contains(">180<", TextOf(status, "afterAttackPowerValueText"));
            // Key order matters because Contains matches the exact substring: materialDataIds
            // comes first and baseCardDataId second.
            Assert.Contains("\"materialDataIds\":[2,3],\"baseCardDataId\":1", Game.Request("api/card_merge/pre_merge").Body);

            merge.OnExecute();
            // The effect view must both exist and be active, so merely finding it in the scene is
            // not enough.
            Assert.True(Settle(() => Game.Find<Alice.View.CardMerge.CardMergeEffectView>() != null && Game.Find<Alice.View.CardMerge.CardMergeEffectView>().gameObject.activeSelf));
            Assert.Contains("\"materialDataIds\":[2,3],\"baseCardDataId\":1", Game.Request("api/card_merge/merge").Body);
            var result = Game.Find<Alice.View.CardMerge.CardMergeEffectView>();
            // The result shows the base card's old level 1 beside the new level 5.
            Assert.Equal("1", TextOf(result, "levelValueText"));
            Assert.Contains(">5<", TextOf(result, "afterLevelValueText"));
        }

        /// <summary>
        /// Opens material selection for merging, with base card 1 and no materials chosen yet, and
        /// returns once the screen has its data.
        /// </summary>
        static CardMaterialSelectionController OpenMaterialSelection(string data)
        {
            // What base selection stores and the merge screen hands over when its material area is tapped: base card 1, no materials yet.
            Aries.Common.AriesSingleton<Alice.Model.Card.CardDataModelRepository>.Instance.SetCardMergeBaseCardDataId(1);
            var select = Open<CardMaterialSelectionController>("CardMaterialSelection", data, MstApi.MstTable.CardMst);
            // The empty list means no materials yet, and PageType.MergeWeapon picks the weapon
            // list of the merge page.
            select.Initialize(new CardMaterialSelectionController.InitialData(new System.Collections.Generic.List<int>(), 1, CardMaterialSelectionController.PageType.MergeWeapon));
            // Contains only checks that each path was requested at least once, so the order of the
            // two requests does not matter.
            Assert.True(Settle(() => Game.Requests().Contains("api/card_info/get_card_data_by_user_id") && Game.Requests().Contains("api/user/get_user_data")));
            // Ten extra frames let the screen apply both answers before a test starts clicking.
            StandInPlayer.RunFrames(10);
            return select;
        }

        [Fact]
        public void MaterialSelectionWithTooLittleGoldStaysAndClearsTheChoice()
        {
            var select = OpenMaterialSelection("card-material-poor");
            // Selecting card 2 raises the header count from 0/20 to 1/20.
            select.OnClickCard(201, 2);
            Assert.Equal("1/20", TextOf(Game.Find<Alice.View.CardMerge.BaseMaterialSelectionHeaderParts>(), "materialCountValueText"));
            select.OnComplete();
            // Thirty frames give the refusal time to show its popup after OnComplete.
            StandInPlayer.RunFrames(30);

            // The controller is still found, so the refusal kept the player on the selection
            // screen.
            Assert.NotNull(Game.Find<CardMaterialSelectionController>());
            Assert.Equal("金幣不足。", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
            // The choice is cleared: the count falls back from 1/20 to 0/20.
            Assert.Equal("0/20", TextOf(Game.Find<Alice.View.CardMerge.BaseMaterialSelectionHeaderParts>(), "materialCountValueText"));
            // Game.Request gives null for a path never requested, so the refusal happened before
            // anything was sent to pre_merge.
            Assert.Null(Game.Request("api/card_merge/pre_merge"));
        }

        [Fact]
        public void EvolutionPreviewsTheEvolvedCardThenEvolvesAndOpensItsDetail()
        {
            // What base selection stores when a card is picked for evolution.
            Aries.Common.AriesSingleton<Alice.Model.Card.CardDataModelRepository>.Instance.SetEvolutionBaseCardDataId(1);
            var evolution = Open<Alice.Controller.EvolutionController.EvolutionController>("Evolution", "card-evolution", MstApi.MstTable.CardMst);
            var material = Game.Find<Alice.View.Evolution.EvolutionMaterial>();
            var status = Game.Find<Alice.View.Evolution.EvolutionCardStatus>();
            // The cost ">500<" appearing means the evolution preview has arrived. The name and max
            // level 40 come from that same preview.
            Assert.True(Settle(() => TextOf(material, "moneyValueText").Contains(">500<")));
            Assert.Equal("Steel Sword", TextOf(status, "cardNameValueText"));
            Assert.Equal("40", TextOf(status, "levelMaxValueText"));

            evolution.OnEvolutionExecute();
            // A finished evolution leaves this screen for the card detail scene, so waiting on its
            // controller waits for the whole exchange.
            Assert.True(Settle(() => Game.Find<Alice.Controller.Card.CardDetailController>() != null));
            Assert.Contains("\"baseCardDataId\":1", Game.Request("api/card_evo/evolution").Body);
            // The header's money is formatted with a comma separator ("9,500") and reflects the
            // data after the evolution.
            Assert.Equal("9,500", TextOf(Game.Find<Alice.View.Common.Header.HeaderCanvas>(), "headerMoneyValueText"));
        }

        [Fact]
        public void EvolutionRefusedShowsTheServersMessage()
        {
            Aries.Common.AriesSingleton<Alice.Model.Card.CardDataModelRepository>.Instance.SetEvolutionBaseCardDataId(1);
            var evolution = Open<Alice.Controller.EvolutionController.EvolutionController>("Evolution", "card-evolution-refused", MstApi.MstTable.CardMst);
            // The preview must be loaded before execute is pressed, as in the successful case.
            Assert.True(Settle(() => TextOf(Game.Find<Alice.View.Evolution.EvolutionMaterial>(), "moneyValueText").Contains(">500<")));

            evolution.OnEvolutionExecute();
            // The refusal leaves the player on this screen and shows the server's text verbatim in
            // the general popup.
            Assert.True(Settle(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            Assert.Equal("This card cannot be evolved now.", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
        }

        /// <summary>
        /// Stores base card 1, opens the limit-break screen and hands over card 2 as the material.
        /// It returns without waiting, so callers wait for pre_limit_break themselves.
        /// </summary>
        static Alice.Controller.LimitBreak.LimitBreakController OpenLimitBreak(string data)
        {
            // What base selection stores and material selection hands over: base card 1, card 2 as material.
            Aries.Common.AriesSingleton<Alice.Model.Card.CardDataModelRepository>.Instance.SetLimitBreakBaseCardDataId(1);
            var limitBreak = Open<Alice.Controller.LimitBreak.LimitBreakController>("LimitBreak", data, MstApi.MstTable.CardMst);
            // The single material id 2 becomes materialDataIds [2] in both limit-break bodies.
            limitBreak.Initialize(new Alice.Controller.LimitBreak.LimitBreakController.InitialData(new System.Collections.Generic.List<int> { 2 }));
            return limitBreak;
        }

        [Fact]
        public void LimitBreakSendsBaseAndMaterialAndShowsTheNewMaxLevel()
        {
            var limitBreak = OpenLimitBreak("card-limit-break");
            Assert.True(Settle(() => Game.Request("api/card_limit_break/pre_limit_break") != null));
            // Here baseCardDataId comes before materialDataIds, the reverse of the merge bodies.
            // Contains requires exactly this order.
            Assert.Contains("\"baseCardDataId\":1,\"materialDataIds\":[2]", Game.Request("api/card_limit_break/pre_limit_break").Body);

            limitBreak.OnLimitBreakExecute();
            // The effect view is looked up right after execute, before the answer arrives. The
            // wait then requires it to be active in the hierarchy and to show the new max level
            // 25.
            var result = Game.Find<Alice.View.CardMerge.CardMergeEffectView>();
            Assert.True(Settle(() => Game.Request("api/card_limit_break/limit_break") != null && result.gameObject.activeInHierarchy && TextOf(result, "afterLevelMaxValueText") == "25"));
            Assert.Contains("\"baseCardDataId\":1,\"materialDataIds\":[2]", Game.Request("api/card_limit_break/limit_break").Body);
            // The old max level 20 stays in levelMaxValueText, so the view shows 20 beside 25.
            Assert.Equal("20", TextOf(result, "levelMaxValueText"));
        }

        [Fact]
        public void LimitBreakRefusedShowsTheServersMessage()
        {
            var limitBreak = OpenLimitBreak("card-limit-break-refused");
            Assert.True(Settle(() => Game.Request("api/card_limit_break/pre_limit_break") != null));
            // Thirty frames let the screen handle the pre_limit_break answer before execute is
            // pressed.
            StandInPlayer.RunFrames(30);
            limitBreak.OnLimitBreakExecute();
            // The limit_break request goes out first; the popup is then awaited separately,
            // because it only appears after the refusal is handled.
            Assert.True(Settle(() => Game.Request("api/card_limit_break/limit_break") != null));
            Assert.True(Settle(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            Assert.Equal("This card cannot be limit broken now.", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
        }

        [Fact]
        public void JobSelectionListsTheCharactersWithTheJobPoints()
        {
            var select = Open<JobSelectionController>("JobSelection", "job-selection", MstApi.MstTable.CharacterMst);
            // Two JobParts rows correspond to the two characters in the job-selection data.
            // Inactive rows count too.
            Assert.True(Settle(() => select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Length == 2));

            var levels = select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Select(p => TextOf(p, "jobLevelValueText")).ToArray();
            // Each row reads "JLv.level/max": the lower level 3 comes before 7 in this list.
            Assert.Equal(new[] { "JLv.3/50", "JLv.7/50" }, levels);
            // The job points use a comma separator, so 1234 shows as "1,234".
            Assert.Equal("1,234", TextOf(Game.Find<Alice.View.Job.JobExpValue>(), "jobExpValueText"));
        }
    
        [Fact]
        public void CollectionCountsTheOwnedCardsPerTabAndOpensACardsDetail()
        {
            // The collection needs both card and character masters, so both tables are loaded.
            var collection = Open<Alice.Controller.Collection.CollectionController>("Collection", "collection", MstApi.MstTable.CardMst, MstApi.MstTable.CharacterMst);
            var parts = Game.Find<Alice.View.Collection.CollectionParts>();
            // The scene's row prefab: a row of card parts.
            typeof(Alice.View.Collection.CollectionParts).GetField("cardListPartsPrefab", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(parts, (Resources.Load("CardPartsList") as GameObject).GetComponent<Alice.View.Card.CardPartsList>());
            // The weapon count reads "1 / 2", with spaces, unlike the "x/y" counts on the other
            // screens.
            Assert.True(Settle(() => TextOf(parts, "weapCountValueText") == "1 / 2"));

            // Switching to the protector tab changes that tab's count at once, with no wait, to "0
            // / 1".
            collection.OnProtectorButtonClicked();
            Assert.Equal("0 / 1", TextOf(parts, "protectorCountValueText"));

            // Pressing card 101 opens the card detail scene. Its art skill buttons are set below
            // only after the controller exists, and the title check waits until the detail has
            // been filled.
            collection.OnPressCard(101);
            Assert.True(Settle(() => Game.Find<Alice.Controller.Card.CardDetailController>() != null));
            var detail = Game.Find<Alice.Controller.Card.CardDetailController>();
            // The scene's two art skill buttons (quest, battle).
            var detailParts = Game.Find<Alice.View.CardDetail.CardDetailParts>();
            typeof(Alice.View.CardDetail.CardDetailParts).GetField("artSkillButtonList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(detailParts, new[] { new GameObject("quest").AddComponent<Alice.View.CardDetail.ArtSkillButton>(), new GameObject("battle").AddComponent<Alice.View.CardDetail.ArtSkillButton>() });
            Assert.True(Settle(() => TextOf(detail, "titleText") == "武器資料"));
        }
    
        [Fact]
        public void DeckTopListsTheSetsAndMakesOneTheMainSet()
        {
            // Fifteen deck rows are built from the DeckParts resource, parented under the
            // controller so that TextOf and GetComponentsInChildren can find them.
            var top = Open<Alice.Controller.Deck.DeckTopController>("DeckTop", "deck-top", MstApi.MstTable.CharacterMst);
            // The scene's 15 deck rows.
            typeof(Alice.Controller.Deck.DeckTopController).GetField("deckPartsList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(top,
                Enumerable.Range(0, 15).Select(_ => Object.Instantiate(Resources.Load("DeckParts") as GameObject, top.transform).GetComponent<Alice.View.Deck.DeckParts>()).ToList());
            // The first row's name "Knight set" shows that the deck list has arrived.
            Assert.True(Settle(() => TextOf(top, "deckNameValueText") == "Knight set"));
            // Rows come back in hierarchy order, so rows[1] is the second deck and rows[2] the
            // third.
            var rows = top.GetComponentsInChildren<Alice.View.Deck.DeckParts>(true);
            Assert.Equal("Mage set", TextOf(rows[1], "deckNameValueText"));
            // A row with no saved set shows an empty string. TextOf gives null only when no label
            // with that name exists.
            Assert.Equal("", TextOf(rows[2], "deckNameValueText"));

            // Deck id 2 is the Mage set in row index 1, as the final popup text and the request
            // body confirm.
            top.OnSet(2);
            var question = Game.Find<Alice.View.Common.Popup.GeneralPopupView>();
            Assert.Contains("主要裝備組", TextOf(question, "messageText"));
            // The OK button is a private field, and its HidePagePopupButton is clicked with null
            // event data the way a tap would reach it.
            var ok = typeof(Alice.View.Common.Popup.GeneralPopupView).GetField("okBtn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ((Alice.View.Common.HidePagePopupButton)ok.GetValue(question)).OnPointerClick(null);
            // Every popup is searched because the question popup may still be found next to the
            // popup that reports the result.
            Assert.True(Settle(() => Object.FindObjectsOfType<Alice.View.Common.Popup.GeneralPopupView>().Any(p => TextOf(p, "messageText") == "Mage set is now the main set.")));
            Assert.Contains("\"deckDataId\":2", Game.Request("api/deck/update_is_gvg_deck_fact").Body);
        }

        [Fact]
        public void JobMergeSpendsThePointsAndShowsTheNewLevel()
        {
            // Prepare is used instead of Open, because the character list and the stored merge
            // target must exist before the scene loads. CharacterLevelUpExpMst is loaded alongside
            // the character masters.
            Prepare("job-merge", MstApi.MstTable.CharacterMst, MstApi.MstTable.CharacterLevelUpExpMst);
            // What job selection leaves behind: the characters fetched, the job picked last kept.
            bool characters = false;
            // The character list is fetched the way job selection does, and the test waits for its
            // callback.
            Alice.Net.Http.Character.CharacterApi.GetCharacterDataList(_ => characters = true);
            Assert.True(Settle(() => characters));
            // The Kvs value with characterMstId 11 selects which job the merge screen shows.
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.SetData(new Alice.Data.Character.CharacterMergeCashValue { characterMstId = 11 });
            var merge = Load<JobMergeController>("JobMerge");
            var status = Game.Find<Alice.View.Job.BaseJobStatusView>();
            // Level 3 is shown before any points are spent.
            Assert.True(Settle(() => TextOf(status, "levelValueText") == "3"));
            Assert.Equal("職業強化", TextOf(merge, "titleText"));
            Assert.Equal("1,234", TextOf(merge, "jobExpValueText"));

            // Spends 500 points on character 11. The request body repeats both values in that
            // order.
            merge.OnAddCharacterPoint(11, 500);
            Assert.True(Settle(() => Game.Request("api/character/add_character_point") != null));
            // Five frames let the merge effect start, so skipping it lands on the final state.
            StandInPlayer.RunFrames(5);
            merge.OnCharacterEffectSkip();
            // Level 3 becomes 9 once the answer has been applied.
            Assert.True(Settle(() => TextOf(status, "levelValueText") == "9"));
            Assert.True(Game.Find<Alice.View.Job.JobMergeEffectView>().gameObject.activeSelf);
            // The exp needed for the next level now reads "400".
            Assert.Equal("400", TextOf(merge, "nextLevelExpValueText"));
            Assert.Contains("\"characterMstId\":11,\"addPoint\":500", Game.Request("api/character/add_character_point").Body);
        }
    
        [Fact]
        public void JobLimitBreakListsTheBreakableJobsFirstAndRefusesAJobWithNoFurtherBreak()
        {
            // ItemMst is loaded alongside the characters for the limit-break screen.
            var select = Open<JobLimitBreakSelectionController>("JobLimitBreakSelection", "job-limit-break", MstApi.MstTable.CharacterMst, MstApi.MstTable.ItemMst);
            Assert.True(Settle(() => select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Length == 2));
            var levels = select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Select(p => TextOf(p, "jobLevelValueText")).ToArray();
            // The max-level job "JLv.50/50" is listed before "JLv.3/50", which is not ascending
            // level order.
            Assert.Equal(new[] { "JLv.50/50", "JLv.3/50" }, levels);

            // The job with master id 11 is taken from the character repository, which opening the
            // screen has filled.
            select.OnClickCharacter(Aries.Common.AriesSingleton<Alice.Model.Character.CharacterModelRepository>.Instance.GetAll().First(c => c.CharacterMstId == 11));
            Assert.True(Settle(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            // Picking that job shows a refusal popup with the expected message.
            Assert.Equal("無法再突破界限。", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
        }

        [Fact]
        public void DeckJobSelectAsksBeforeSwitchingToAJobOfTheOtherRowAndEmptiesTheSet()
        {
            var select = Open<DeckJobSelectController>("DeckJobSelect", "deck-job-select", MstApi.MstTable.CharacterMst);
            // What deck detail hands over: deck 1, worn by the Knight (a front-row job).
            select.Initialize(new DeckJobSelectController.InitialData(1, 1));
            // The reset-confirmation popup is registered under its resource name, so the
            // controller can show it when a job is picked.
            Game.AddPagePopup<Alice.View.Deck.DeckResetConfirmPopUpParts>(select, "DeckResetConfirmPopUpParts");
            // Both jobs must be listed before one is picked.
            Assert.True(Settle(() => select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Length == 2));

            // Character data id 2 is the Mage, whose job belongs to the other row than the deck's
            // Knight.
            var mage = Aries.Common.AriesSingleton<Alice.Model.Character.CharacterModelRepository>.Instance.GetByCharacterDataId(2);
            select.OnClickCharacter(mage);
            // Choosing a job of the other row asks first; the deck detail has not opened yet.
            Assert.True(Settle(() => Game.Find<Alice.View.Deck.DeckResetConfirmPopUpParts>() != null));
            var popup = Game.Find<Alice.View.Deck.DeckResetConfirmPopUpParts>();
            Assert.Null(Game.Find<DeckDetailController>());

            var ok = typeof(Alice.View.Deck.DeckResetConfirmPopUpParts).GetField("okButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ((Alice.View.Common.HidePagePopupButton)ok.GetValue(popup)).OnPointerClick(null);
            // Confirming moves on to the deck detail scene.
            Assert.True(Settle(() => Game.Find<DeckDetailController>() != null));
            // The set is emptied: six main weapon slots and three sub art slots, all 0.
            Assert.Equal(new int[6], DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.MainWeapon]);
            Assert.Equal(new int[3], DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.SubArt]);
        }

        [Fact]
        public void DeckJobSelectWhoseCharacterListTheServerRefusesListsTheStoredJobs()
        {
            // The character list is stored from the normal data first, so refused answers later
            // still leave jobs to list.
            Prepare("deck-job-select", MstApi.MstTable.CharacterMst);
            bool stored = false;
            Alice.Net.Http.Character.CharacterApi.GetCharacterDataList(_ => stored = true);
            Assert.True(Settle(() => stored));
            // From here on, the server's answers come from the refused folder, including the
            // character list the screen asks for.
            Game.Server.DataFolder = Game.Data("deck-job-select-refused");

            var select = Load<DeckJobSelectController>("DeckJobSelect");
            select.Initialize(new DeckJobSelectController.InitialData(1, 1));
            // The two stored jobs are still listed although the fresh list was refused.
            Assert.True(Settle(() => select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Length == 2));
            // The refusal's text appears among the shown texts, so the player is told while the
            // stored list stays in use.
            Assert.Contains("character list unavailable", Game.Texts());
        }

        [Fact]
        public void DeckSetConfirmShowsTheSetAndEmptiesItOnTheServer()
        {
            // Reached from another deck screen (deck top here), which hands over the deck id.
            var top = Open<Alice.Controller.Deck.DeckTopController>("DeckTop", "deck-set-confirm", MstApi.MstTable.CharacterMst, MstApi.MstTable.CardMst);
            // As in the deck top test, the fifteen rows are built and handed to the private field.
            typeof(Alice.Controller.Deck.DeckTopController).GetField("deckPartsList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(top,
                Enumerable.Range(0, 15).Select(_ => Object.Instantiate(Resources.Load("DeckParts") as GameObject, top.transform).GetComponent<Alice.View.Deck.DeckParts>()).ToList());
            Assert.True(Settle(() => TextOf(top, "deckNameValueText") == "Knight set"));
            // The deck top moves to the set confirmation scene, handing over deck id 2.
            top.OnTransitionSceneStart<Alice.Controller.Deck.DeckSetConfirmController>("DeckSetConfirm", new Alice.Controller.Deck.DeckSetConfirmController.InitialData(2));
            Assert.True(Settle(() => Game.Find<Alice.Controller.Deck.DeckSetConfirmController>() != null));
            var confirm = Game.Find<Alice.Controller.Deck.DeckSetConfirmController>();
            // The title shows the set's name once get_deck_detail_data has answered for deck 2.
            Assert.True(Settle(() => TextOf(confirm, "titleText") == "Mage set"));
            Assert.Contains("\"deckDataId\":2", Game.Request("api/deck/get_deck_detail_data").Body);
            // Some Text under the confirmation screen reads "Mage", the job wearing this set.
            Assert.Contains(confirm.GetComponentsInChildren<Text>(true), t => t.text == "Mage");

            // Deleting deck 2 first asks a question that includes the set's name.
            confirm.OnDelete(2);
            var question = Game.Find<Alice.View.Common.Popup.GeneralPopupView>();
            Assert.Equal("要將Mage set重置清空嗎？", TextOf(question, "messageText"));
            var ok = typeof(Alice.View.Common.Popup.GeneralPopupView).GetField("okBtn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ((Alice.View.Common.HidePagePopupButton)ok.GetValue(question)).OnPointerClick(null);
            // The result popup is searched among all popups, because the question popup may still
            // exist.
            Assert.True(Settle(() => Object.FindObjectsOfType<Alice.View.Common.Popup.GeneralPopupView>().Any(p => TextOf(p, "messageText") == "Mage set was emptied.")));
            // The delete request carries the same deck id 2.
            Assert.Contains("\"deckDataId\":2", Game.Request("api/deck/deck_delete_fact").Body);
        }

        [Fact]
        public void CardSelectionListsTheSlotsCardsAndSortsThemByLevel()
        {
            // What deck detail leaves behind while a set is edited: an empty set, no cards in it.
            var types = System.Enum.GetValues(typeof(Alice.Model.Deck.DeckDetailModel.Type)).Cast<Alice.Model.Deck.DeckDetailModel.Type>().ToArray();
            // Every DeckDetailModel.Type gets an empty list, which replaces whatever an earlier
            // test left in this static dictionary.
            DeckDetailController.deckCardDataIdDictionary = types.ToDictionary(t => t, t => new System.Collections.Generic.List<int>());
            // The private static model dictionary is reset the same way; the null target is there
            // because the field is static.
            typeof(DeckDetailController).GetField("deckCardModelDictionary", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, types.ToDictionary(t => t, t => new System.Collections.Generic.List<Alice.Model.Card.CardModel>()));
            var select = Open<CardSelectionController>("CardSelection", "card-selection", MstApi.MstTable.CardMst, MstApi.MstTable.CharacterMst);
            // What deck detail hands over when a sub weapon slot is tapped.
            select.Initialize(new CardSelectionController.InitialData(0, CardSelectionController.PageType.DeckSubWeaponSelect));
            // The list holds the three weapons (the protector is left out), each a copy of the scene's card view.
            System.Func<string[]> levels = () => select.GetComponentsInChildren<Alice.View.Card.CardView>(true).Where(v => v.name.EndsWith("(Clone)")).Select(v => TextOf(v, "levelValueText").Split('/')[0]).ToArray();
            // Three weapons are listed: the protector is filtered out for a sub weapon slot.
            Assert.True(Settle(() => levels().Length == 3));

            // The sort settings for sub-deck weapons come from the repository. Changing their
            // fields and passing them to OnCardSortOkButtonClicked is how the sort popup's OK
            // reports a choice.
            var model = Aries.Common.AriesSingleton<Alice.Model.Card.CardListExtensionModelRepository>.Instance.GetByCardListExtension(Alice.Model.Card.CardPageType.SubDeck, Alice.Model.Collection.CollectionObjectType.Weapon);
            model.sortingType = (int)Alice.Model.Card.CardSortingType.Level;
            model.sortingOrderType = (int)Alice.Model.Card.CardOrderType.Descending;
            select.OnCardSortOkButtonClicked(model);
            // Two frames let the list rebuild in the new order.
            StandInPlayer.RunFrames(2);
            // Lv.10 before Lv.3 shows a numeric sort by level. A plain text comparison would put
            // "Lv.3" above "Lv.10".
            Assert.Equal(new[] { "Lv.10", "Lv.3", "Lv.1" }, levels());

            model.sortingOrderType = (int)Alice.Model.Card.CardOrderType.Ascending;
            select.OnCardSortOkButtonClicked(model);
            StandInPlayer.RunFrames(2);
            // Ascending reverses the order to 1, 3, 10.
            Assert.Equal(new[] { "Lv.1", "Lv.3", "Lv.10" }, levels());
        }

        [Fact]
        public void DeckSkillsListTheSetsSkillsByCategory()
        {
            // SkillMst is loaded, because the skill names come from it.
            Prepare("deck-skills", MstApi.MstTable.CardMst, MstApi.MstTable.SkillMst);
            // What the deck screens leave behind: the owned cards fetched.
            bool cards = false;
            // The owned cards are fetched the way the deck screens do, since the skills belong to
            // the set's cards.
            Alice.Net.Http.Card.CardApi.GetCardDataList(_ => cards = true);
            Assert.True(Settle(() => cards));
            var skills = Load<Alice.Controller.Deck.DeckSkillListController>("DeckSkillList");
            // The 2 in InitialData is the deck id: it arrives as deckDataId 2 in
            // get_deck_detail_data.
            skills.Initialize(new Alice.Controller.Deck.DeckSkillListController.InitialData(0, 2));
            System.Func<string[]> names = () => skills.GetComponentsInChildren<Alice.View.Deck.SkillParts>(true).Select(p => TextOf(p, "skillNameValueText")).ToArray();
            Assert.True(Settle(() => names().Length == 2));
            // Without a category choice, the two skills read "Slash" and "Pierce".
            Assert.Equal(new[] { "Slash", "Pierce" }, names());
            Assert.Contains("\"deckDataId\":2", Game.Request("api/deck/get_deck_detail_data").Body);

            // The Auto category lists two rows both named "Guard Up", so duplicate names stay as
            // separate rows.
            skills.OnSelect(Alice.Model.Skill.SkillCategory.Auto);
            StandInPlayer.RunFrames(2);
            Assert.Equal(new[] { "Guard Up", "Guard Up" }, names());
        }

        /// <summary>
        /// Opens the deck detail for deck 2 worn by the Mage, with the character and card masters
        /// always loaded after any extra tables the caller names.
        /// </summary>
        static DeckDetailController OpenDeckDetail(string data, params MstApi.MstTable[] tables)
        {
            // Concat appends CharacterMst and CardMst after the caller's tables;
            // OpenCharacterDetail adds CharacterStoryMst this way.
            Prepare(data, tables.Concat(new[] { MstApi.MstTable.CharacterMst, MstApi.MstTable.CardMst }).ToArray());
            // What deck top hands over when a set is edited: deck 2, worn by the Mage.
            DeckDetailController.deckDataId = 2;
            // Both statics are set before Load, because the scene starts from them.
            DeckDetailController.characterDataId = 2;
            var detail = Load<DeckDetailController>("DeckDetail");
            // A non-null MainWeapon entry means the saved cards have been put into their slots.
            Assert.True(Settle(() => DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.MainWeapon] != null));
            // Ten frames let the slot views and counts catch up with the dictionary.
            StandInPlayer.RunFrames(10);
            return detail;
        }

        [Fact]
        public void DeckDetailPutsTheSavedCardsIntoTheirSlots()
        {
            var detail = OpenDeckDetail("deck-detail");
            // Card 1 sits in slot 0, and the other five main weapon slots hold 0.
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.MainWeapon]);
            // One of six main weapon slots is filled, so the count shows "1/6".
            Assert.Equal("1/6", TextOf(detail, "mainWeaponCardCountParts"));
            // The set's name fills the name input field.
            Assert.Equal("Mage set", detail.GetComponentInChildren<InputField>(true).text);
        }

        [Fact]
        public void DeckDetailOfASetWithNoSavedCardsShowsItsSlotsEmpty()
        {
            // Prepare is called directly so that the WhenLoaded hook below can be registered
            // before the scene loads.
            Prepare("deck-detail-empty", MstApi.MstTable.CharacterMst, MstApi.MstTable.CardMst);
            DeckDetailController.deckDataId = 2;
            DeckDetailController.characterDataId = 2;
            // With no card in slot 0 the avatar holds no weapon: the prefab's last controller.
            Game.WhenLoaded("DeckDetail", () => Game.Set(Game.Find<DeckDetailController>(), "uiAvatarSpine", AvatarPrefab()));
            // The hook has already put the avatar prefab on the controller by the time it starts.
            var detail = Load<DeckDetailController>("DeckDetail");
            // No saved cards: the count reads "0/6" and all six slots hold 0.
            Assert.True(Settle(() => TextOf(detail, "mainWeaponCardCountParts") == "0/6"));
            Assert.Equal(new int[6], DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.MainWeapon]);
        }

        static object Get(object target, string field)
        {
            // Reads a private instance field by name. Public or static fields are not found, and a
            // missing name makes GetField return null, so the GetValue call throws.
            return target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Gives the deck detail's two tab menus what the scene holds: one menu each shared by the
        /// controller and the detail parts, each with on and off buttons and a slot panel for
        /// weapon, protector and art. Returns the slot panels, main then sub.
        /// </summary>
        static (GameObject[] main, GameObject[] sub) AddTabMenus(DeckDetailController detail)
        {
            // The DeckDetailParts menus are the ones passed on, so controller and parts share the
            // same two instances.
            var parts = Game.Find<Alice.Controller.Deck.DeckDetailParts>();
            // Builds three new objects named by prefix plus Weapon, Protector and Art, so "mainOn"
            // gives mainOnWeapon, mainOnProtector and mainOnArt.
            System.Func<string, GameObject[]> three = name => new[] { "Weapon", "Protector", "Art" }.Select(k => new GameObject(name + k)).ToArray();
            var main = (Alice.View.Deck.MainDeckCardTabMenuParts)Get(parts, "mainDeckCardTabMenuParts");
            var sub = (Alice.View.Deck.SupportDeckCardTabMenuParts)Get(parts, "subDeckCardTabMenuParts");
            // Putting the same menu objects on the controller lets tab changes made through either
            // one act on the same panels.
            Game.Set(detail, "mainDeckCardTabMenuParts", main);
            Game.Set(detail, "subDeckCardTabMenuParts", sub);
            Game.Set(main, "mainDeckMenuOnButtonList", three("mainOn"));
            Game.Set(main, "mainDeckMenuOffButtonList", three("mainOff"));
            Game.Set(main, "mainDeckPartsList", three("main"));
            Game.Set(sub, "supportDeckMenuOnButtonList", three("subOn"));
            Game.Set(sub, "supportDeckMenuOffButtonList", three("subOff"));
            Game.Set(sub, "supportDeckPartsList", three("sub"));
            // The panels are read back from the menus, giving the arrays the menus actually hold,
            // in Weapon, Protector, Art order.
            return ((GameObject[])Get(main, "mainDeckPartsList"), (GameObject[])Get(sub, "supportDeckPartsList"));
        }

        /// <summary>The protector tab of the main side, tapped: its type tab tells the controller, its button switches the menu.</summary>
        static void TapMainProtectorTab()
        {
            // A new tab object is made for the protector type, and the click tells the controller
            // which type is now open.
            var tab = new GameObject("protectorTab").AddComponent<Alice.View.Deck.DeckDetailChangeTypeTab>();
            Game.Set(tab, "deckDetailType", Alice.Model.Deck.DeckDetailModel.Type.MainProtector);
            tab.OnPointerClick(null);
            ((Alice.View.Deck.MainDeckCardTabMenuParts)Get(Game.Find<Alice.Controller.Deck.DeckDetailParts>(), "mainDeckCardTabMenuParts")).OnSetMainDeckCardTabButton(1);
        }

        /// <summary>The change button that turns the main side over to the sub side, tapped.</summary>
        static void TapSubSideButton()
        {
            var parts = Game.Find<Alice.Controller.Deck.DeckDetailParts>();
            // The change button is switched to its sub state before the parts turn the tab over
            // from main to sub.
            parts.OnSetDeckChangeButton(false);
            parts.ChangeTabMainToSub();
        }

        [Fact]
        public void DeckDetailTabsShowTheirSlotsAndATappedSlotPicksACardOfThatTab()
        {
            var detail = OpenDeckDetail("deck-detail-tabs");
            // Only the slot panels are kept for checking which one is shown.
            var (main, sub) = AddTabMenus(detail);

            TapMainProtectorTab();
            // Index 1 is the protector panel, the only one shown on the main side.
            Assert.Equal(new[] { false, true, false }, main.Select(p => p.activeSelf));
            TapSubSideButton();
            // After turning to the sub side, the protector tab stays chosen: again only index 1 is
            // shown.
            Assert.Equal(new[] { false, true, false }, sub.Select(p => p.activeSelf));
            // The main side's menu is hidden once the sub side is open.
            Assert.False(((Component)Get(Game.Find<Alice.Controller.Deck.DeckDetailParts>(), "mainDeckCardTabMenuParts")).gameObject.activeSelf);

            // Tapping slot 1 while the sub protector tab is open opens card selection for that
            // tab.
            detail.OnClickCard(1);
            Assert.True(Settle(() => Game.Find<CardSelectionController>() != null));
            // titleText is a direct child of the selection controller, found with transform.Find.
            var title = Game.Find<CardSelectionController>().transform.Find("titleText").GetComponent<Text>();
            Assert.True(Settle(() => title.text == "選擇副防具"));
        }

        [Fact]
        public void DeckDetailResetEmptiesOnlyTheSideOfTheOpenTab()
        {
            var detail = OpenDeckDetail("deck-detail-tabs");
            AddTabMenus(detail);
            // The sub side starts with one of three weapons filled ("1/3").
            Assert.Equal("1/3", TextOf(detail, "subWeaponCardCountParts"));
            TapMainProtectorTab();
            TapSubSideButton();

            // Reset is pressed while the sub side is open, so the question names only the sub
            // equipment.
            detail.OnResetDeckCard();
            var question = Game.Find<Alice.View.Common.Popup.GeneralPopupView>();
            Assert.Equal("要卸下所有副裝備嗎？", TextOf(question, "messageText"));
            ((Alice.View.Common.HidePagePopupButton)Get(question, "okBtn")).OnPointerClick(null);
            // The sub count falls from 1/3 to 0/3.
            Assert.True(Settle(() => TextOf(detail, "subWeaponCardCountParts") == "0/3"));
            // The main side is untouched: still "1/6", with card 1 in slot 0.
            Assert.Equal("1/6", TextOf(detail, "mainWeaponCardCountParts"));
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.MainWeapon]);
        }

        /// <summary>
        /// The avatar prefab as the project holds it: eight animator controllers per body type (one
        /// per weapon kind, the last for no weapon) and the atlas and skeleton files per body type,
        /// here blank.
        /// </summary>
        static GameObject AvatarPrefab()
        {
            // Loads the UIAvatarSpine resource and adds a SpineAvatar to it, filling its animator
            // and atlas lists before returning the prefab.
            var prefab = Resources.Load("UIAvatarSpine") as GameObject;
            var avatar = prefab.AddComponent<Alice.View.Character.SpineAvatar>();
            // Each of the three animator lists gets eight new AnimatorOverrideController objects.
            foreach (var n in new[] { "characterAnimatorList1", "characterAnimatorList2", "characterAnimatorList3" })
                Game.Set(avatar, n, Enumerable.Range(0, 8).Select(_ => new AnimatorOverrideController()).ToArray());
            // Each body type gets two blank TextAssets for its atlas and skeleton files.
            avatar.atlasAssetskeletonAsset1 = new[] { new TextAsset(), new TextAsset() };
            avatar.atlasAssetskeletonAsset2 = new[] { new TextAsset(), new TextAsset() };
            avatar.atlasAssetskeletonAsset3 = new[] { new TextAsset(), new TextAsset() };
            return prefab;
        }

        /// <summary>
        /// Opens the job's detail from the deck detail's job button (the Mage), giving the detail
        /// scene what it holds beyond the placeholders: the avatar prefab and the job status view.
        /// </summary>
        static Alice.View.CardDetail.JobDetailParts OpenCharacterDetail(string data, bool withResourceList = false)
        {
            // CharacterStoryMst is loaded on top of the deck detail's tables, since the detail
            // shows the job's story.
            var deck = OpenDeckDetail(data, MstApi.MstTable.CharacterStoryMst);
            if (withResourceList)
            {
                // What the login leaves behind: the bundle hash list of the server's resource
                // version, and the bundle manager pointed at the bundle folder.
                var listed = false;
                // The resource list is fetched first; only its callback starts the asset-bundle
                // initialization, whose own callback sets the flag, so the wait covers both.
                Aries.Coroutines.AriesCoroutine.Process(AG.Protocol.AGABResList.GetResList(() =>
                    Aries.Coroutines.AriesCoroutine.Process(Aries.Common.AriesSingleton<RenvaNix.AssetBundles.AssetLoader>.Instance.InitializeAssetBundle(() => listed = true), null)), null);
                Assert.True(Settle(() => listed));
            }
            // The handler is subscribed before the job button is pressed, so it runs when the
            // detail scene loads. In scenes without the controller, it returns at once.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                var c = Game.Find<Alice.Controller.Character.CharacterDetailController>();
                if (c == null) return;
                // The avatar prefab and a JobStatusParts view are put in place as the detail scene
                // loads.
                Game.Set(c, "uiAvatarSpine", AvatarPrefab());
                var job = (Component)Get(c, "jobDetailParts");
                // The status view is instantiated under the job parts' transform, so TextOf can
                // read it from there.
                Game.Set(job, "jobStatusParts", Object.Instantiate(Resources.Load("JobStatusParts") as GameObject, job.transform).GetComponent<Alice.View.Job.BaseJobStatusView>());
            };
            ((Alice.View.Deck.JobDetailButton)Get(deck, "jobDetailButton")).OnPointerClick(null);
            // The job button leads to the character detail scene.
            Assert.True(Settle(() => Game.Find<Alice.Controller.Character.CharacterDetailController>() != null));
            var detail = Game.Find<Alice.Controller.Character.CharacterDetailController>();
            // The detail's title appears once it has been filled.
            Assert.True(Settle(() => detail.transform.Find("titleText").GetComponent<Text>().text == "職業詳情"));
            // The job parts are returned, because the tests act on their story and zoom handlers.
            return (Alice.View.CardDetail.JobDetailParts)Get(detail, "jobDetailParts");
        }

        [Fact]
        public void CharacterDetailShowsTheJobAndItsStoryButtonOpensTheNewStoryOnTheServer()
        {
            var job = OpenCharacterDetail("character-detail");
            var status = (Component)Get(job, "jobStatusParts");
            // The Mage's status shows level 7 of a maximum of 50.
            Assert.Equal("Mage", TextOf(status, "jobNameValueText"));
            Assert.Equal("7", TextOf(status, "levelValueText"));
            Assert.Equal("50", TextOf(status, "levelMaxValueText"));

            // Turning to the story view sends update_character_story_step.
            job.OnSetJobStatusChangeView(true);
            Assert.True(Settle(() => Game.Request("api/character/update_character_story_step") != null));
            // The step sent equals the job's level 7, for master id 12.
            Assert.Contains("\"characterMstId\":12,\"step\":7", Game.Request("api/character/update_character_story_step").Body);
            var story = ((Component)Get(job, "jobStoryParts")).gameObject;
            // The opening effect's clone appears, and the story stays hidden while it exists.
            Assert.True(Settle(() => GameObject.Find("openStoryEffectPref(Clone)") != null));
            Assert.False(story.activeSelf);
            // The opening effect ends by destroying itself.
            Object.Destroy(GameObject.Find("openStoryEffectPref(Clone)"));
            // Once the effect has been destroyed, the story panel is shown.
            Assert.True(Settle(() => story.activeSelf));
            // The story text must match exactly, including the blank line and the trailing
            // newline.
            Assert.Equal("A girl who reads the stars.\n\nShe left the tower at dawn.\n", TextOf(story.transform, "storyValueText"));
        }

        [Fact]
        public void CharacterDetailShowsAStoryOpenedUpToTheJobsLevelWithoutAskingTheServer()
        {
            // Here the bundle list is loaded first, because the story view then loads the job's
            // art from its bundle.
            var job = OpenCharacterDetail("character-detail-story-open", withResourceList: true);
            job.OnSetJobStatusChangeView(true);
            // The story is shown at once, with no opening effect.
            Assert.True(((Component)Get(job, "jobStoryParts")).gameObject.activeSelf);
            StandInPlayer.RunFrames(10);
            // A story already open up to the job's level is shown without sending
            // update_character_story_step.
            Assert.Null(Game.Request("api/character/update_character_story_step"));
            // The story mode shows the job's art from its bundle; the zoom button enlarges it and
            // hides the story, and pressed again puts both back.
            Assert.NotNull(Game.Request("AGAssetBundle/Android/1/character/mage"));
            // The job art's view is read from a private field of the job parts.
            var art = (Alice.View.Common.CharacterSpineShaderView)Get(job, "characterSpineShaderView");
            // Both the spine manager and its object must exist before the art can be checked.
            Assert.True(Settle(() => art.CharacterSpineManager != null && art.CharacterSpineManager.SpineObject != null));
            Assert.Equal("CharacterSpineLMage(Clone)", art.CharacterSpineManager.SpineObject.name);
            Assert.True(art.CharacterSpineManager.SpineObject.activeInHierarchy);
            // The first zoom press scales the art to 1.2 on all axes and moves it to y = -50,
            // hiding the story.
            job.OnSetJobCharacterZoomChangeView();
            Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), art.transform.localScale);
            Assert.Equal(new Vector3(0f, -50f, 0f), art.transform.localPosition);
            Assert.False(((Component)Get(job, "jobStoryParts")).gameObject.activeSelf);
            // A second press returns the scale to 0.85, 0.85, 1 (z stays 1) and shows the story
            // again.
            job.OnSetJobCharacterZoomChangeView();
            Assert.Equal(new Vector3(0.85f, 0.85f, 1f), art.transform.localScale);
            Assert.True(((Component)Get(job, "jobStoryParts")).gameObject.activeSelf);
            Assert.True(art.CharacterSpineManager.SpineObject.activeInHierarchy);
        }

        [Fact]
        public void CardDetailLockButtonLocksTheCardOnTheServerAndShowsTheClosedLock()
        {
            var deck = OpenDeckDetail("card-detail-lock");
            // A saved card pressed in the deck detail opens its detail.
            deck.OnPressCard(101, 1);
            // Pressing a saved card in the deck detail opens the card detail scene.
            Assert.True(Settle(() => Game.Find<Alice.Controller.Card.CardDetailController>() != null));
            var detail = Game.Find<Alice.Controller.Card.CardDetailController>();
            var parts = Game.Find<Alice.View.CardDetail.CardDetailParts>();
            // The scene's two art skill buttons (quest, battle).
            Game.Set(parts, "artSkillButtonList", new[] { new GameObject("quest").AddComponent<Alice.View.CardDetail.ArtSkillButton>(), new GameObject("battle").AddComponent<Alice.View.CardDetail.ArtSkillButton>() });
            // The title appears once the detail has been filled for the weapon.
            Assert.True(Settle(() => TextOf(detail, "titleText") == "武器資料"));
            var closedLock = (GameObject)Get(parts, "lockIconCloseButton");
            // The card starts unlocked: the closed-lock icon is hidden.
            Assert.False(closedLock.activeSelf);

            // Locking swaps the icons, closed shown and open hidden, once set_card_protect has
            // answered.
            parts.OnSetLockIconButton(true);
            Assert.True(Settle(() => closedLock.activeSelf));
            Assert.False(((GameObject)Get(parts, "lockIconOpenButton")).activeSelf);
            // The body sends isProtect true before cardDataId 1, in that order.
            Assert.Contains("\"isProtect\":true,\"cardDataId\":1", Game.Request("api/card_info/set_card_protect").Body);
        }

        /// <summary>
        /// Opens the card list of the merge page (weapons) and gives its filter popup what the scene
        /// holds: the rarity section with its toggles (one per value, in the enum's order) and the OK
        /// button wired to the sections.
        /// </summary>
        static CardBaseSelectionController OpenCardList(string data)
        {
            // Opens the base selection list with card masters, then builds the refine popup's
            // rarity section and OK button under it.
            var list = Open<CardBaseSelectionController>("CardBaseSelection", data, MstApi.MstTable.CardMst);
            var popup = Game.AddPagePopup<Alice.View.Card.CardRefinePopupParts>(list, "CardRefinePopupParts");
            var rarity = new GameObject("rarityParts");
            // Because the object is inactive, Unity does not run the added component's Awake or
            // OnEnable until it is activated, which is after its toggles are set.
            rarity.SetActive(false);
            rarity.transform.SetParent(popup.transform);
            // Seven toggles are made; toggle i is the one FilterByRarity picks by casting a
            // CardRefineRarity to int.
            RarityToggles.SetValue(rarity.AddComponent<Alice.View.Card.RarityParts>(), Enumerable.Range(0, 7).Select(i => new GameObject("rarity" + i).AddComponent<Toggle>()).ToArray());
            Game.Set(popup, "rarityParts", rarity);
            var ok = new GameObject("okButton");
            ok.transform.SetParent(popup.transform);
            ok.AddComponent<Button>();
            var okButton = ok.AddComponent<Alice.View.Card.CardRefineOkButton>();
            // The OK button is given the popup it reads its sections from.
            Game.Set(okButton, "cardRefinePopupParts", popup);
            // Each pair maps an OK-button field to the popup field holding that section; the
            // popup's field names are used as they stand.
            foreach (var (field, section) in new[] { ("attributeParts", "attributeParts"), ("weaponParts", "weponTypeParts"), ("protectorParts", "protectorTypeParts"), ("rarityParts", "rarityParts"), ("lockParts", "lockParts"), ("materialParts", "materialCardButtonParts") })
            {
                // The field's declared type picks which component to take from the section's
                // object.
                var type = okButton.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).FieldType;
                Game.Set(okButton, field, ((GameObject)Get(popup, section)).GetComponent(type));
            }
            // Three cards must be listed before any filter is applied.
            Assert.True(Settle(() => CardLevels(list).Length == 3));
            return list;
        }

        /// <summary>
        /// The toggles field sits on the generic base RefineTypeParts, closed over
        /// CardRefineRarity, so one FieldInfo serves RarityParts.
        /// </summary>
        static readonly System.Reflection.FieldInfo RarityToggles = typeof(Alice.View.Card.RefineTypeParts<Alice.Model.Card.CardRefineRarity>).GetField("typeToggles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        static string[] CardLevels(Component list)
        {
            // Without the true argument only active card views count, so cards the filter hides
            // are left out. Text such as "Lv.7/..." becomes "Lv.7".
            return list.GetComponentsInChildren<Alice.View.Card.CardView>().Where(v => v.name.EndsWith("(Clone)")).Select(v => TextOf(v, "levelValueText").Split('/')[0]).ToArray();
        }

        /// <summary>The header's filter button opens the popup; the rarity toggle is turned on and OK pressed.</summary>
        static void FilterByRarity(CardBaseSelectionController list, Alice.Model.Card.CardRefineRarity rarity)
        {
            // Opens the popup through the list's header handler, just as the filter button does.
            list.OnShowPopup("CardRefinePopupParts", null);
            var popup = Game.Find<Alice.View.Card.CardRefinePopupParts>();
            var toggles = (Toggle[])RarityToggles.GetValue(Game.Find<Alice.View.Card.RarityParts>());
            // The toggle at the rarity's enum index is turned on.
            toggles[(int)rarity].isOn = true;
            popup.GetComponentInChildren<Alice.View.Card.CardRefineOkButton>().OnPointerClick(null);
            // Two frames let the list rebuild after OK.
            StandInPlayer.RunFrames(2);
        }

        [Fact]
        public void CardListFilterShowsOnlyTheCardsOfTheChosenRarity()
        {
            var list = OpenCardList("card-list-filter");
            FilterByRarity(list, Alice.Model.Card.CardRefineRarity.S);
            // Of the three cards, only the one of rarity S is left, and it shows level 7.
            Assert.Equal(new[] { "Lv.7" }, CardLevels(list));
        }

        [Fact]
        public void CardListFilterIsKeptWhenTheListIsOpenedAgain()
        {
            var list = OpenCardList("card-list-filter");
            FilterByRarity(list, Alice.Model.Card.CardRefineRarity.S);

            // Reloading the scene creates a new controller, so the filter must come from stored
            // state.
            SceneManager.LoadScene("CardBaseSelection");
            // The wait requires a controller other than the old one, so the old list is not
            // mistaken for the reloaded one.
            Assert.True(Settle(() => Game.Find<CardBaseSelectionController>() != list && Game.Find<CardBaseSelectionController>() != null));
            var again = Game.Find<CardBaseSelectionController>();
            Assert.True(Settle(() => CardLevels(again).Length > 0));
            // The reloaded list shows only the S card again.
            Assert.Equal(new[] { "Lv.7" }, CardLevels(again));
            // The header's refine toggle is on, showing that a filter is active.
            Assert.True(((Toggle)Get(Get(again, "headerParts"), "baseSelectionRefineButtonToggle")).isOn);
        }
}
}
