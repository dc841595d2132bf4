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
        /// helper, the API bindings made, the named master tables fetched from the test's data folder,
        /// the owned-card cache emptied (so the screen asks the server), then the scene loaded.
        /// </summary>
        static T Open<T>(string scene, string data, params MstApi.MstTable[] tables) where T : BaseController
        {
            var server = Game.Server;
            Game.Boot("Common", data);
            Alice.Config.AppConfig.InitLoginAppConfig();
            if (AG.Net.NetHelper.Instance == null)
                Object.DontDestroyOnLoad(Object.Instantiate(Resources.Load("AGRoot") as GameObject));
            Assert.True(Game.RunUntil(() => AG.Net.NetHelper.Instance.LoadedNetConfig));
            foreach (var t in tables) MstApi.GetMstList((int)t);
            Assert.True(Game.RunUntil(() => { System.Threading.Thread.Sleep(5); return !MstApi.IsConnection(); }));
            Aries.Common.AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.DeleteAll<Alice.Data.Card.CardDataRecord>();
            SceneManager.LoadScene(scene);
            Game.RunUntil(() => Game.Find<T>() != null, 5);
            return Game.Find<T>();
        }

        static string TextOf(Component parts, string name)
        {
            return parts.GetComponentsInChildren<Text>(true).First(t => t.transform.parent.name == name || t.name == name).text;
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
    }
}
