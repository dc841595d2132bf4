/*
 * Button that asks the coin history handler to refresh the coin history when executed; it holds no
 * state and passes no arguments.
 */
using Alice.EventHandler.Coin;
using Alice.View.Common;

namespace Alice.EventHandler.Shop
{
    public class ItemShopCrystalHistoryRefreshButton : BaseButton<IRefreshCoinHistoryEventHandler>
    {
        /// <summary>
        /// Execute the specified controller.
        /// </summary>
        public override void Execute(IRefreshCoinHistoryEventHandler controller)
        {
            controller.OnClickRefreshCoinHistory();
        }
    }
}
