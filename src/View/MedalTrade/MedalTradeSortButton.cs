/*
 * On click, reads the sorting types currently enabled in the linked MedalTypeSortingView and
 * passes that list to the medal trade main handler's sort callback.
 */
using Alice.EventHandler.MedalTrade;
using Alice.Model.MedalTrade;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.MedalTrade
{
    public class MedalTradeSortButton : BaseButton<IMedalTradeMainEventHandler>
    {
        [SerializeField] private MedalTypeSortingView medalTypeSortingView;

        public override void Execute(IMedalTradeMainEventHandler controller)
        {
            controller.OnMedalTradeSortButtonClick(medalTypeSortingView.GetSelected());
        }
    }
}
