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
            Prepare(data, tables);
            return Load<T>(scene);
        }

        static void Prepare(string data, params MstApi.MstTable[] tables)
        {
            Game.BootAfterLogin(data);
            foreach (var t in tables) MstApi.GetMstList((int)t);
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(5); return !MstApi.IsConnection(); }));
            bool tutorials = false;
            Alice.Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData(_ => tutorials = true, null);
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(5); return tutorials; }));
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.DeleteAll<Alice.Data.Card.CardDataRecord>();
            bool user = false;
            Alice.Net.Http.User.UserApi.GetUserData(_ => user = true, null);
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(5); return user; }));
        }

        static T Load<T>(string scene) where T : BaseController
        {
            SceneManager.LoadScene(scene);
            Game.RunUntil(() => Game.Find<T>() != null, 5);
            return Game.Find<T>();
        }

        static string TextOf(Component parts, string name)
        {
            return parts.GetComponentsInChildren<Text>(true).FirstOrDefault(t => t.transform.parent.name == name || t.name == name)?.text;
        }

        /// <summary>Waits for HTTP and database work that finishes off the main thread.</summary>
        static bool Settle(System.Func<bool> done)
        {
            return Game.RunUntil(() => { System.Threading.Thread.Sleep(2); return done(); }, 1500);
        }

        [Fact]
        public void SaleSellsTheSelectedCardsAndShowsTheListAgain()
        {
            var sale = Open<CardSaleController>("Sale", "card-sale", MstApi.MstTable.CardMst);
            var header = Game.Find<Alice.View.CardSale.CardSaleHeaderParts>();
            var footer = Game.Find<Alice.View.CardSale.CardSaleFooterParts>();
            Assert.True(Settle(() => TextOf(header, "materialCountValueText") == "3/100"));

            sale.OnClickCard(101, 1);
            sale.OnClickCard(101, 2);
            Assert.Equal("2/20", TextOf(footer, "materialSelectCountValueText"));
            Assert.Contains(">600<", TextOf(footer, "moneyValueText"));

            Game.Server.DataFolder = Game.Data("card-sale-after");
            sale.OnClickCardSaleConfirmOkButton();
            Assert.True(Settle(() => TextOf(footer, "materialSelectCountValueText") == "0/20"));
            Assert.Contains("\"cardDataIdList\":[1,2]", Game.Request("api/card_info/sell_card").Body);
            Assert.Equal(2, Game.Requests().Count(p => p == "api/card_info/get_card_data_by_user_id"));
        }

        [Fact]
        public void SaleRefusesALockedCard()
        {
            var sale = Open<CardSaleController>("Sale", "card-sale-locked", MstApi.MstTable.CardMst);
            var header = Game.Find<Alice.View.CardSale.CardSaleHeaderParts>();
            var footer = Game.Find<Alice.View.CardSale.CardSaleFooterParts>();
            Assert.True(Settle(() => TextOf(header, "materialCountValueText") == "1/100"));

            sale.OnClickCard(101, 7);

            Assert.Equal("0/20", TextOf(footer, "materialSelectCountValueText"));
            Assert.Equal("0", TextOf(footer, "moneyValueText"));
        }

        [Fact]
        public void MergeSendsBaseAndMaterialsAndShowsThePreviewAndTheResult()
        {
            // What base selection stores and material selection hands over on its way here.
            Aries.Common.AriesSingleton<Alice.Model.Card.CardDataModelRepository>.Instance.SetCardMergeBaseCardDataId(1);
            var merge = Open<Alice.Controller.CardMerge.CardMergeController>("CardMerge", "card-merge", MstApi.MstTable.CardMst);
            merge.Initialize(new Alice.Controller.CardMerge.CardMergeController.InitialData(new System.Collections.Generic.List<int> { 2, 3 }));
            var status = Game.Find<Alice.View.CardMerge.CardMergeStatus>();
            Assert.True(Settle(() => TextOf(status, "afterLevelValueText").Contains(">5<")));
            Assert.Contains(">180<", TextOf(status, "afterAttackPowerValueText"));
            Assert.Contains("\"materialDataIds\":[2,3],\"baseCardDataId\":1", Game.Request("api/card_merge/pre_merge").Body);

            merge.OnExecute();
            Assert.True(Settle(() => Game.Find<Alice.View.CardMerge.CardMergeEffectView>() != null && Game.Find<Alice.View.CardMerge.CardMergeEffectView>().gameObject.activeSelf));
            Assert.Contains("\"materialDataIds\":[2,3],\"baseCardDataId\":1", Game.Request("api/card_merge/merge").Body);
            var result = Game.Find<Alice.View.CardMerge.CardMergeEffectView>();
            Assert.Equal("1", TextOf(result, "levelValueText"));
            Assert.Contains(">5<", TextOf(result, "afterLevelValueText"));
        }

        static CardMaterialSelectionController OpenMaterialSelection(string data)
        {
            // What base selection stores and the merge screen hands over when its material area is tapped: base card 1, no materials yet.
            Aries.Common.AriesSingleton<Alice.Model.Card.CardDataModelRepository>.Instance.SetCardMergeBaseCardDataId(1);
            var select = Open<CardMaterialSelectionController>("CardMaterialSelection", data, MstApi.MstTable.CardMst);
            select.Initialize(new CardMaterialSelectionController.InitialData(new System.Collections.Generic.List<int>(), 1, CardMaterialSelectionController.PageType.MergeWeapon));
            Assert.True(Settle(() => Game.Requests().Contains("api/card_info/get_card_data_by_user_id") && Game.Requests().Contains("api/user/get_user_data")));
            StandInPlayer.RunFrames(10);
            return select;
        }

        [Fact]
        public void MaterialSelectionWithTooLittleGoldStaysAndClearsTheChoice()
        {
            var select = OpenMaterialSelection("card-material-poor");
            select.OnClickCard(201, 2);
            Assert.Equal("1/20", TextOf(Game.Find<Alice.View.CardMerge.BaseMaterialSelectionHeaderParts>(), "materialCountValueText"));
            select.OnComplete();
            StandInPlayer.RunFrames(30);

            Assert.NotNull(Game.Find<CardMaterialSelectionController>());
            Assert.Equal("金幣不足。", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
            Assert.Equal("0/20", TextOf(Game.Find<Alice.View.CardMerge.BaseMaterialSelectionHeaderParts>(), "materialCountValueText"));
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
            Assert.True(Settle(() => TextOf(material, "moneyValueText").Contains(">500<")));
            Assert.Equal("Steel Sword", TextOf(status, "cardNameValueText"));
            Assert.Equal("40", TextOf(status, "levelMaxValueText"));

            evolution.OnEvolutionExecute();
            Assert.True(Settle(() => Game.Find<Alice.Controller.Card.CardDetailController>() != null));
            Assert.Contains("\"baseCardDataId\":1", Game.Request("api/card_evo/evolution").Body);
            Assert.Equal("9,500", TextOf(Game.Find<Alice.View.Common.Header.HeaderCanvas>(), "headerMoneyValueText"));
        }

        static Alice.Controller.LimitBreak.LimitBreakController OpenLimitBreak(string data)
        {
            // What base selection stores and material selection hands over: base card 1, card 2 as material.
            Aries.Common.AriesSingleton<Alice.Model.Card.CardDataModelRepository>.Instance.SetLimitBreakBaseCardDataId(1);
            var limitBreak = Open<Alice.Controller.LimitBreak.LimitBreakController>("LimitBreak", data, MstApi.MstTable.CardMst);
            limitBreak.Initialize(new Alice.Controller.LimitBreak.LimitBreakController.InitialData(new System.Collections.Generic.List<int> { 2 }));
            return limitBreak;
        }

        [Fact]
        public void LimitBreakSendsBaseAndMaterialAndShowsTheNewMaxLevel()
        {
            var limitBreak = OpenLimitBreak("card-limit-break");
            Assert.True(Settle(() => Game.Request("api/card_limit_break/pre_limit_break") != null));
            Assert.Contains("\"baseCardDataId\":1,\"materialDataIds\":[2]", Game.Request("api/card_limit_break/pre_limit_break").Body);

            limitBreak.OnLimitBreakExecute();
            var result = Game.Find<Alice.View.CardMerge.CardMergeEffectView>();
            Assert.True(Settle(() => Game.Request("api/card_limit_break/limit_break") != null && result.gameObject.activeInHierarchy && TextOf(result, "afterLevelMaxValueText") == "25"));
            Assert.Contains("\"baseCardDataId\":1,\"materialDataIds\":[2]", Game.Request("api/card_limit_break/limit_break").Body);
            Assert.Equal("20", TextOf(result, "levelMaxValueText"));
        }

        [Fact]
        public void LimitBreakRefusedShowsTheServersMessage()
        {
            var limitBreak = OpenLimitBreak("card-limit-break-refused");
            Assert.True(Settle(() => Game.Request("api/card_limit_break/pre_limit_break") != null));
            StandInPlayer.RunFrames(30);
            limitBreak.OnLimitBreakExecute();
            Assert.True(Settle(() => Game.Request("api/card_limit_break/limit_break") != null));
            Assert.True(Settle(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            Assert.Equal("This card cannot be limit broken now.", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
        }

        [Fact]
        public void JobSelectionListsTheCharactersWithTheJobPoints()
        {
            var select = Open<JobSelectionController>("JobSelection", "job-selection", MstApi.MstTable.CharacterMst);
            Assert.True(Settle(() => select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Length == 2));

            var levels = select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Select(p => TextOf(p, "jobLevelValueText")).ToArray();
            Assert.Equal(new[] { "JLv.3/50", "JLv.7/50" }, levels);
            Assert.Equal("1,234", TextOf(Game.Find<Alice.View.Job.JobExpValue>(), "jobExpValueText"));
        }
    
        [Fact]
        public void CollectionCountsTheOwnedCardsPerTabAndOpensACardsDetail()
        {
            var collection = Open<Alice.Controller.Collection.CollectionController>("Collection", "collection", MstApi.MstTable.CardMst, MstApi.MstTable.CharacterMst);
            var parts = Game.Find<Alice.View.Collection.CollectionParts>();
            // The scene's row prefab: a row of card parts.
            typeof(Alice.View.Collection.CollectionParts).GetField("cardListPartsPrefab", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(parts, (Resources.Load("CardPartsList") as GameObject).GetComponent<Alice.View.Card.CardPartsList>());
            Assert.True(Settle(() => TextOf(parts, "weapCountValueText") == "1 / 2"));

            collection.OnProtectorButtonClicked();
            Assert.Equal("0 / 1", TextOf(parts, "protectorCountValueText"));

            collection.OnPressCard(101);
            Assert.True(Settle(() => Game.Find<Alice.Controller.Card.CardDetailController>() != null));
            var detail = Game.Find<Alice.Controller.Card.CardDetailController>();
            // The scene's two art skill buttons (quest, battle).
            var parts2 = Game.Find<Alice.View.CardDetail.CardDetailParts>();
            typeof(Alice.View.CardDetail.CardDetailParts).GetField("artSkillButtonList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(parts2, new[] { new GameObject("quest").AddComponent<Alice.View.CardDetail.ArtSkillButton>(), new GameObject("battle").AddComponent<Alice.View.CardDetail.ArtSkillButton>() });
            Assert.True(Settle(() => TextOf(detail, "titleText") == "武器資料"));
        }
    
        [Fact]
        public void DeckTopListsTheSetsAndMakesOneTheMainSet()
        {
            var top = Open<Alice.Controller.Deck.DeckTopController>("DeckTop", "deck-top", MstApi.MstTable.CharacterMst);
            // The scene's 15 deck rows.
            typeof(Alice.Controller.Deck.DeckTopController).GetField("deckPartsList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(top,
                Enumerable.Range(0, 15).Select(_ => Object.Instantiate(Resources.Load("DeckParts") as GameObject, top.transform).GetComponent<Alice.View.Deck.DeckParts>()).ToList());
            Assert.True(Settle(() => TextOf(top, "deckNameValueText") == "Knight set"));
            var rows = top.GetComponentsInChildren<Alice.View.Deck.DeckParts>(true);
            Assert.Equal("Mage set", TextOf(rows[1], "deckNameValueText"));
            Assert.Equal("", TextOf(rows[2], "deckNameValueText"));

            top.OnSet(2);
            var question = Game.Find<Alice.View.Common.Popup.GeneralPopupView>();
            Assert.Contains("主要裝備組", TextOf(question, "messageText"));
            var ok = typeof(Alice.View.Common.Popup.GeneralPopupView).GetField("okBtn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ((Alice.View.Common.HidePagePopupButton)ok.GetValue(question)).OnPointerClick(null);
            Assert.True(Settle(() => Object.FindObjectsOfType<Alice.View.Common.Popup.GeneralPopupView>().Any(p => TextOf(p, "messageText") == "Mage set is now the main set.")));
            Assert.Contains("\"deckDataId\":2", Game.Request("api/deck/update_is_gvg_deck_fact").Body);
        }

        [Fact]
        public void JobMergeSpendsThePointsAndShowsTheNewLevel()
        {
            Prepare("job-merge", MstApi.MstTable.CharacterMst, MstApi.MstTable.CharacterLevelUpExpMst);
            // What job selection leaves behind: the characters fetched, the job picked last kept.
            bool characters = false;
            Alice.Net.Http.Character.CharacterApi.GetCharacterDataList(_ => characters = true);
            Assert.True(Settle(() => characters));
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.SetData(new Alice.Data.Character.CharacterMergeCashValue { characterMstId = 11 });
            var merge = Load<JobMergeController>("JobMerge");
            var status = Game.Find<Alice.View.Job.BaseJobStatusView>();
            Assert.True(Settle(() => TextOf(status, "levelValueText") == "3"));
            Assert.Equal("職業強化", TextOf(merge, "titleText"));
            Assert.Equal("1,234", TextOf(merge, "jobExpValueText"));

            merge.OnAddCharacterPoint(11, 500);
            Assert.True(Settle(() => Game.Request("api/character/add_character_point") != null));
            StandInPlayer.RunFrames(5);
            merge.OnCharacterEffectSkip();
            Assert.True(Settle(() => TextOf(status, "levelValueText") == "9"));
            Assert.True(Game.Find<Alice.View.Job.JobMergeEffectView>().gameObject.activeSelf);
            Assert.Equal("400", TextOf(merge, "nextLevelExpValueText"));
            Assert.Contains("\"characterMstId\":11,\"addPoint\":500", Game.Request("api/character/add_character_point").Body);
        }
    
        [Fact]
        public void JobLimitBreakListsTheBreakableJobsFirstAndRefusesAJobWithNoFurtherBreak()
        {
            var select = Open<JobLimitBreakSelectionController>("JobLimitBreakSelection", "job-limit-break", MstApi.MstTable.CharacterMst, MstApi.MstTable.ItemMst);
            Assert.True(Settle(() => select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Length == 2));
            var levels = select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Select(p => TextOf(p, "jobLevelValueText")).ToArray();
            Assert.Equal(new[] { "JLv.50/50", "JLv.3/50" }, levels);

            select.OnClickCharacter(Aries.Common.AriesSingleton<Alice.Model.Character.CharacterModelRepository>.Instance.GetAll().First(c => c.CharacterMstId == 11));
            Assert.True(Settle(() => Game.Find<Alice.View.Common.Popup.GeneralPopupView>() != null));
            Assert.Equal("無法再突破界限。", TextOf(Game.Find<Alice.View.Common.Popup.GeneralPopupView>(), "messageText"));
        }

        [Fact]
        public void DeckJobSelectAsksBeforeSwitchingToAJobOfTheOtherRowAndEmptiesTheSet()
        {
            var select = Open<DeckJobSelectController>("DeckJobSelect", "deck-job-select", MstApi.MstTable.CharacterMst);
            // What deck detail hands over: deck 1, worn by the Knight (a front-row job).
            select.Initialize(new DeckJobSelectController.InitialData(1, 1));
            Game.AddPagePopup<Alice.View.Deck.DeckResetConfirmPopUpParts>(select, "DeckResetConfirmPopUpParts");
            Assert.True(Settle(() => select.GetComponentsInChildren<Alice.View.Deck.JobParts>(true).Length == 2));

            var mage = Aries.Common.AriesSingleton<Alice.Model.Character.CharacterModelRepository>.Instance.GetByCharacterDataId(2);
            select.OnClickCharacter(mage);
            Assert.True(Settle(() => Game.Find<Alice.View.Deck.DeckResetConfirmPopUpParts>() != null));
            var popup = Game.Find<Alice.View.Deck.DeckResetConfirmPopUpParts>();
            Assert.Null(Game.Find<DeckDetailController>());

            var ok = typeof(Alice.View.Deck.DeckResetConfirmPopUpParts).GetField("okButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ((Alice.View.Common.HidePagePopupButton)ok.GetValue(popup)).OnPointerClick(null);
            Assert.True(Settle(() => Game.Find<DeckDetailController>() != null));
            Assert.Equal(new int[6], DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.MainWeapon]);
            Assert.Equal(new int[3], DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.SubArt]);
        }

        [Fact]
        public void DeckSetConfirmShowsTheSetAndEmptiesItOnTheServer()
        {
            // Reached from another deck screen (deck top here), which hands over the deck id.
            var top = Open<Alice.Controller.Deck.DeckTopController>("DeckTop", "deck-set-confirm", MstApi.MstTable.CharacterMst, MstApi.MstTable.CardMst);
            typeof(Alice.Controller.Deck.DeckTopController).GetField("deckPartsList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(top,
                Enumerable.Range(0, 15).Select(_ => Object.Instantiate(Resources.Load("DeckParts") as GameObject, top.transform).GetComponent<Alice.View.Deck.DeckParts>()).ToList());
            Assert.True(Settle(() => TextOf(top, "deckNameValueText") == "Knight set"));
            top.OnTransitionSceneStart<Alice.Controller.Deck.DeckSetConfirmController>("DeckSetConfirm", new Alice.Controller.Deck.DeckSetConfirmController.InitialData(2));
            Assert.True(Settle(() => Game.Find<Alice.Controller.Deck.DeckSetConfirmController>() != null));
            var confirm = Game.Find<Alice.Controller.Deck.DeckSetConfirmController>();
            Assert.True(Settle(() => TextOf(confirm, "titleText") == "Mage set"));
            Assert.Contains("\"deckDataId\":2", Game.Request("api/deck/get_deck_detail_data").Body);
            Assert.Contains(confirm.GetComponentsInChildren<Text>(true), t => t.text == "Mage");

            confirm.OnDelete(2);
            var question = Game.Find<Alice.View.Common.Popup.GeneralPopupView>();
            Assert.Equal("要將Mage set重置清空嗎？", TextOf(question, "messageText"));
            var ok = typeof(Alice.View.Common.Popup.GeneralPopupView).GetField("okBtn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ((Alice.View.Common.HidePagePopupButton)ok.GetValue(question)).OnPointerClick(null);
            Assert.True(Settle(() => Object.FindObjectsOfType<Alice.View.Common.Popup.GeneralPopupView>().Any(p => TextOf(p, "messageText") == "Mage set was emptied.")));
            Assert.Contains("\"deckDataId\":2", Game.Request("api/deck/deck_delete_fact").Body);
        }

        [Fact]
        public void CardSelectionListsTheSlotsCardsAndSortsThemByLevel()
        {
            // What deck detail leaves behind while a set is edited: an empty set, no cards in it.
            var types = System.Enum.GetValues(typeof(Alice.Model.Deck.DeckDetailModel.Type)).Cast<Alice.Model.Deck.DeckDetailModel.Type>().ToArray();
            DeckDetailController.deckCardDataIdDictionary = types.ToDictionary(t => t, t => new System.Collections.Generic.List<int>());
            typeof(DeckDetailController).GetField("deckCardModelDictionary", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, types.ToDictionary(t => t, t => new System.Collections.Generic.List<Alice.Model.Card.CardModel>()));
            var select = Open<CardSelectionController>("CardSelection", "card-selection", MstApi.MstTable.CardMst, MstApi.MstTable.CharacterMst);
            // What deck detail hands over when a sub weapon slot is tapped.
            select.Initialize(new CardSelectionController.InitialData(0, CardSelectionController.PageType.DeckSubWeaponSelect));
            // The list holds the three weapons (the protector is left out), each a copy of the scene's card view.
            System.Func<string[]> levels = () => select.GetComponentsInChildren<Alice.View.Card.CardView>(true).Where(v => v.name.EndsWith("(Clone)")).Select(v => TextOf(v, "levelValueText").Split('/')[0]).ToArray();
            Assert.True(Settle(() => levels().Length == 3));

            var model = Aries.Common.AriesSingleton<Alice.Model.Card.CardListExtensionModelRepository>.Instance.GetByCardListExtension(Alice.Model.Card.CardPageType.SubDeck, Alice.Model.Collection.CollectionObjectType.Weapon);
            model.sortingType = (int)Alice.Model.Card.CardSortingType.Level;
            model.sortingOrderType = (int)Alice.Model.Card.CardOrderType.Descending;
            select.OnCardSortOkButtonClicked(model);
            StandInPlayer.RunFrames(2);
            Assert.Equal(new[] { "Lv.10", "Lv.3", "Lv.1" }, levels());

            model.sortingOrderType = (int)Alice.Model.Card.CardOrderType.Ascending;
            select.OnCardSortOkButtonClicked(model);
            StandInPlayer.RunFrames(2);
            Assert.Equal(new[] { "Lv.1", "Lv.3", "Lv.10" }, levels());
        }

        [Fact]
        public void DeckSkillsListTheSetsSkillsByCategory()
        {
            Prepare("deck-skills", MstApi.MstTable.CardMst, MstApi.MstTable.SkillMst);
            // What the deck screens leave behind: the owned cards fetched.
            bool cards = false;
            Alice.Net.Http.Card.CardApi.GetCardDataList(_ => cards = true);
            Assert.True(Settle(() => cards));
            var skills = Load<Alice.Controller.Deck.DeckSkillListController>("DeckSkillList");
            skills.Initialize(new Alice.Controller.Deck.DeckSkillListController.InitialData(0, 2));
            System.Func<string[]> names = () => skills.GetComponentsInChildren<Alice.View.Deck.SkillParts>(true).Select(p => TextOf(p, "skillNameValueText")).ToArray();
            Assert.True(Settle(() => names().Length == 2));
            Assert.Equal(new[] { "Slash", "Pierce" }, names());
            Assert.Contains("\"deckDataId\":2", Game.Request("api/deck/get_deck_detail_data").Body);

            skills.OnSelect(Alice.Model.Skill.SkillCategory.Auto);
            StandInPlayer.RunFrames(2);
            Assert.Equal(new[] { "Guard Up", "Guard Up" }, names());
        }

        [Fact]
        public void DeckDetailPutsTheSavedCardsIntoTheirSlots()
        {
            Prepare("deck-detail", MstApi.MstTable.CharacterMst, MstApi.MstTable.CardMst);
            // What deck top hands over when a set is edited: deck 2, worn by the Mage.
            DeckDetailController.deckDataId = 2;
            DeckDetailController.characterDataId = 2;
            var detail = Load<DeckDetailController>("DeckDetail");
            Assert.True(Settle(() => DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.MainWeapon] != null));
            StandInPlayer.RunFrames(10);
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, DeckDetailController.deckCardDataIdDictionary[Alice.Model.Deck.DeckDetailModel.Type.MainWeapon]);
            Assert.Equal("1/6", TextOf(detail, "mainWeaponCardCountParts"));
            Assert.Equal("Mage set", detail.GetComponentInChildren<InputField>(true).text);
        }
}
}
